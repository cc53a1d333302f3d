/*
 * Moves a rigidbody around a looped list of waypoints without wheel torque: each Update sets drag
 * from speed, pushes the body forward along its own z axis with a fixed force, and turns the whole
 * transform toward the current waypoint, advancing once it is within 40 units.
 */
using System;
using UnityEngine;

[Serializable]
public class carAI_mine : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public float[] GearRatio;

	public int CurrentGear;

	public float EngineTorque;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	private float EngineRPM;

	public GameObject waypointContainer;

	public Transform[] waypoints;

	private int currentWaypoint;

	private float inputSteer;

	private float inputTorque;

	public carAI_mine()
	{
		this.EngineTorque = 600f;
		this.MaxEngineRPM = 3000f;
		this.MinEngineRPM = 1000f;
	}

	public virtual void Start()
	{
		Vector3 centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.y = -0.45f;
		this.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.z = -0.25f;
		this.rigidbody.centerOfMass = centerOfMass;
		this.GetWaypoints();
	}

	public virtual void Update()
	{
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 250f;
		this.rigidbody.AddRelativeForce(0f, 0f, 100f);
		this.NavigateTowardsWaypoint();
	}

	public virtual void ShiftGears()
	{
		// Upshift picks the lowest gear whose left wheel RPM times ratio stays below MaxEngineRPM,
		// keeping the gear if none does; the check below uses the RPM from before that change and
		// picks the highest gear above MinEngineRPM.
		if (this.EngineRPM >= this.MaxEngineRPM)
		{
			int gearUnderMax = this.CurrentGear;
			for (int i = 0; i < this.GearRatio.Length; i++)
			{
				if (this.FrontLeftWheel.rpm * this.GearRatio[i] < this.MaxEngineRPM)
				{
					gearUnderMax = i;
					break;
				}
			}
			this.CurrentGear = gearUnderMax;
		}
		if (this.EngineRPM > this.MinEngineRPM)
		{
			return;
		}
		int gearOverMin = this.CurrentGear;
		for (int i = this.GearRatio.Length - 1; i >= 0; i--)
		{
			if (this.FrontLeftWheel.rpm * this.GearRatio[i] > this.MinEngineRPM)
			{
				gearOverMin = i;
				break;
			}
		}
		this.CurrentGear = gearOverMin;
	}

	public virtual void GetWaypoints()
	{
		// Copies every transform under the container except the container's own to the front of
		// waypoints, keeping hierarchy order, so an index matches any other script that fills its
		// list this way.
		Transform[] componentsInChildren = this.waypointContainer.GetComponentsInChildren<Transform>();
		this.waypoints = this.waypointContainer.GetComponentsInChildren<Transform>();
		int count = 0;
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i] != this.waypointContainer.transform)
			{
				this.waypoints[count] = componentsInChildren[i];
				count++;
			}
		}
	}

	public virtual void NavigateTowardsWaypoint()
	{
		Vector3 relativeTarget = this.transform.InverseTransformPoint(new Vector3(this.waypoints[this.currentWaypoint].position.x, this.transform.position.y, this.waypoints[this.currentWaypoint].position.z));
		// Unlike relativeTarget, this direction keeps height, so the car also pitches toward the marker.
		Quaternion targetRotation = Quaternion.LookRotation(this.waypoints[this.currentWaypoint].position - this.transform.position);
		// This fraction of the remaining turn is closed each frame, about 4 percent at 60 frames
		// per second, capped at 1 so a long frame snaps to the target.
		float t = Mathf.Min(2.5f * Time.deltaTime, 1f);
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetRotation, t);
		Debug.Log(targetRotation);
		if (relativeTarget.magnitude < 40f)
		{
			this.currentWaypoint++;
			if (this.currentWaypoint >= this.waypoints.Length)
			{
				this.currentWaypoint = 0;
			}
		}
	}
}
