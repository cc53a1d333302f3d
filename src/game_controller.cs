using UnityEngine;

/// <summary>
/// On the object tagged Player: holds the XP that the level gives, taken from the main object's
/// CarMain when the level starts.
/// </summary>
[System.Serializable]
public class game_controller : MonoBehaviour
{
	public int level_xp = 0;

	public virtual void Start()
	{
		GameObject main = GameObject.FindGameObjectWithTag("main");
		level_xp = ((CarMain)main.GetComponent("CarMain")).this_level_xp;
	}
}
