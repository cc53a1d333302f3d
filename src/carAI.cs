/*
 * Drives a car around a looped list of waypoints by steering and powering its two front wheel
 * colliders. Each Update, NavigateTowardsWaypoint turns the bearing to the current waypoint into
 * steer and throttle inputs, engine RPM is derived from wheel speed and gear, ShiftGears may
 * change gear, and torque and steer angle are then written to both wheels. waypointContainer must
 * be set, for example through msg, before Start reads its children.
 */
using System;
using UnityEngine;

[Serializable]
public class carAI : MonoBehaviour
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

	public int currentWaypoint;

	private float inputSteer;

	private float inputTorque;

	private Vector3 prev_pos;

	private float speed;

	public GameObject child_obj;

	public Transform next;

	private float temp_torque;

	private int destroy;

	public carAI()
	{
		this.EngineTorque = 600f;
		this.MaxEngineRPM = 3000f;
		this.MinEngineRPM = 1000f;
	}

	public virtual void Start()
	{
		Vector3 centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.y = -1.5f;
		this.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.y = -0.45f;
		this.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.z = -0.25f;
		this.rigidbody.centerOfMass = centerOfMass;
		this.GetWaypoints();
		this.prev_pos = this.transform.position;
		this.temp_torque = this.EngineTorque;
	}

	public virtual void Update()
	{
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 250f;
		this.NavigateTowardsWaypoint();
		// Engine RPM is the mean front wheel RPM times the current ratio, and ShiftGears reads
		// this value, so it is set first.
		this.EngineRPM = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2f * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.inputTorque;
		this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.inputTorque;
		this.FrontLeftWheel.steerAngle = 15f * this.inputSteer;
		this.FrontRightWheel.steerAngle = 15f * this.inputSteer;
		// Speed is the distance moved since the last frame times 100, so a step of 0.005 gives 0.5
		// and counts as slow.
		this.speed = (this.transform.position - this.prev_pos).magnitude * 100f;
		this.prev_pos = this.transform.position;
		if (this.speed < 1f)
		{
			this.child_obj.active = false;
			Quaternion targetRotation = Quaternion.LookRotation(this.waypoints[this.currentWaypoint].position - this.transform.position);
			float t = Mathf.Min(0.5f * Time.deltaTime, 1f);
			this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetRotation, t);
			this.child_obj.active = true;
			// destroy counts slow frames in a row and any faster frame clears it; at 250 the car
			// is put on the waypoint before the current one, wrapping so waypoint 0 of 10 sends it
			// to 9.
			this.destroy++;
			if (this.destroy >= 250)
			{
				this.transform.position = this.waypoints[(this.currentWaypoint + this.waypoints.Length - 1) % this.waypoints.Length].position;
				this.destroy = 0;
			}
		}
		else
		{
			this.destroy = 0;
		}
	}

	public virtual void ShiftGears()
	{
		// Upshift picks the lowest gear whose left wheel RPM times ratio is under the maximum,
		// keeping the gear if none is; with ratios 4, 3, 2 in gear 0 at 800 wheel RPM, 3200 gives
		// way to gear 1 at 2400.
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
		// This check still uses the RPM from before any upshift; at or below the minimum, the
		// highest gear still above it is chosen.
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
		// Steer is the sine of the horizontal angle to the waypoint; throttle is cut at 30 degrees
		// or more, else it is cosine minus sine, so 20 degrees right gives steer 0.34 (5 degrees
		// of wheel) and throttle 0.60, and straight behind gives -1.
		this.inputSteer = relativeTarget.x / relativeTarget.magnitude;
		this.inputTorque = (Mathf.Abs(this.inputSteer) >= 0.5f) ? 0f : relativeTarget.z / relativeTarget.magnitude - Mathf.Abs(this.inputSteer);
		if (relativeTarget.magnitude < 60f)
		{
			this.currentWaypoint++;
			if (this.currentWaypoint >= this.waypoints.Length)
			{
				this.currentWaypoint = 0;
			}
		}
	}

	public virtual void msg(GameObject obj)
	{
		this.waypointContainer = obj;
	}
}
