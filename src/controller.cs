using UnityEngine;

[System.Serializable]
public class controller : MonoBehaviour
{
	// While the bus is at a stop, CarMain hides the gear button.
	public static bool bus_arrive = false;
}
