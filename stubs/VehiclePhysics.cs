// Stand-in for the vehicle physics package: the car components that CarMain drives and reads.
// They hold what CarMain sets; nothing moves the bus.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float motorInput;
	public float brakeInput;
	public float steerInput;
	public float handbrakeInput;

	/// <summary>1 forward, 0 neutral, -1 reverse.</summary>
	public int gearInput = 1;
}

public class CarSettings : MonoBehaviour
{
	public bool externalInput;

	/// <summary>Whether the car has an external (AI) input; the scene gives it.</summary>
	public bool hasExternalInput;

	public bool HasExternalInput() { return hasExternalInput; }
}

public class CarCameras : MonoBehaviour
{
	public bool showFixedCams;
	public Transform CameraLookAtPoint;
}

public class CarTelemetry : MonoBehaviour
{
	public CarControl Target;
}

public class CameraControl : MonoBehaviour
{
	public Transform Target;
	public Transform Target2;
}
