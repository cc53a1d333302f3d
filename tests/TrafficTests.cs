/*
 * Loads level 1 through Play.Level and checks the traffic cars spawned on it: their waypoint
 * following, gear changes, recovery when stuck, the push on mine_car and the choice of texture.
 * Traffic collects every engine object that has a carAI, in engine order. Marker reads a named
 * marker's position, and Near compares two vectors by distance within a tolerance. Each test moves
 * cars or sets wheel rpm directly, then steps a set number of frames and reads the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The traffic of a level: jobs 18-21 of JOBS.md, then the rules they rest on.</summary>
public class TrafficTests
{
	static Vector3 Marker(int i) { return GameObject.Find("marker" + i).transform.position; }

	/// <summary>
	/// The tests rely on this engine order to pair car i with marker at[i].
	/// </summary>
	static carAI[] Traffic() { return Engine.objects.Select(o => o.GetComponent<carAI>()).Where(c => c != null).ToArray(); }

	static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) { Assert.InRange((expected - actual).magnitude, 0, within); }

	[Fact]
	public void CarSpawnPutsATrafficCarAtEachListedMarkerFacingTheNextOne()
	{
		using var p = new Play();
		p.Level(1);
		carAI[] cars = Traffic();
		Assert.Equal(3, cars.Length);
		// Cars spawn at markers 0, 2 and 4. Marker 6 is read only as the next marker of the third
		// car, to check its heading.
		int[] at = { 0, 2, 4, 6 };
		for (int i = 0; i < cars.Length; i++)
		{
			Assert.Matches(@"^traffic_car[123]\(Clone\)$", cars[i].gameObject.name);
			Near(Marker(at[i]), cars[i].transform.position);
			Near((Marker(at[i + 1]) - Marker(at[i])).normalized, cars[i].transform.forward);
			Assert.Equal(at[i] + 1, cars[i].currentWaypoint);
			Assert.Equal(0, cars[i].FrontLeftWheel.steerAngle, 3);
			Assert.Same(GameObject.Find("waypoints"), cars[i].waypointContainer);
			Assert.Same(GameObject.Find("marker7").transform, cars[i].waypoints[7]);
		}
	}

	[Fact]
	public void CarAiSteersTowardItsMarkerTakesTheNextWithin60AndLoops()
	{
		using var p = new Play();
		p.Level(1);
		carAI car = Traffic()[0];
		p.Do("frames 1");
		Assert.Equal(0, car.FrontLeftWheel.steerAngle, 3);
		// On a straight heading each front wheel gets 600 divided by 4.31, about 139.2.
		Assert.Equal(600 / 4.31f, car.FrontLeftWheel.motorTorque, 3);
		// Turned away from its marker, the car steers both front wheels by 15 and gets no torque.
		car.transform.rotation = Quaternion.LookRotation(Vector3.forward);
		p.Do("frames 1");
		Assert.Equal(15, car.FrontLeftWheel.steerAngle, 3);
		Assert.Equal(15, car.FrontRightWheel.steerAngle, 3);
		Assert.Equal(0, car.FrontRightWheel.motorTorque);

		// At 50 units marker 1 is within 60, so the car moves on to marker 2. From the last marker
		// the index wraps to 0.
		car.transform.position = Marker(1) + new Vector3(-50, 0, 0);
		p.Do("frames 1");
		Assert.Equal(2, car.currentWaypoint);
		car.currentWaypoint = car.waypoints.Length - 1;
		car.transform.position = car.waypoints[car.currentWaypoint].position + new Vector3(0, 0, 50);
		p.Do("frames 1");
		Assert.Equal(0, car.currentWaypoint);
	}

	[Fact]
	public void CarAiShiftsUpAndDownByEngineRpm()
	{
		using var p = new Play();
		p.Level(1);
		carAI car = Traffic()[0];
		// The expected gears trace the shift rule: rpm 1000 and then 5000 both hold gear 1, 2000
		// then gives gear 3, and 300 drops to gear 0.
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 1000;
		p.Do("frames 1");
		Assert.Equal(1, car.CurrentGear);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 5000;
		p.Do("frames 1");
		Assert.Equal(1, car.CurrentGear);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 2000;
		p.Do("frames 1");
		Assert.Equal(3, car.CurrentGear);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 300;
		p.Do("frames 1");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void AStuckCarIsPutBackOnThePreviousMarkerAfter250Frames()
	{
		using var p = new Play();
		p.Level(1);
		carAI car = Traffic()[1];
		// The car is moved one unit after 200 frames. It stays where it was put for 249 frames,
		// and within two more it is back on marker 2, aiming at marker 3.
		Vector3 moved = car.transform.position + new Vector3(1, 0, 0);
		p.Do("frames 200");
		car.transform.position = moved;
		p.Do("frames 249");
		Near(moved, car.transform.position);
		p.Do("frames 2");
		Near(Marker(2), car.transform.position);
		Assert.Equal(3, car.currentWaypoint);
	}

	[Fact]
	public void CarAiMinePushesForwardAndTurnsToItsMarkerTakingTheNextWithin40()
	{
		using var p = new Play();
		p.Level(1).Do("frames 120");
		GameObject car = GameObject.Find("mine_car");
		// The forward force is expected at 100 × 121 = 12100 after the level's frames and the 120
		// more.
		Assert.Equal(100 * 121, car.rigidbody.relativeForce.z, 1);
		Near(Vector3.right, car.transform.forward, 0.05f);
		Assert.Contains("log (0.0, 0.7, 0.0, 0.7)", p.Out);

		// At 30 units marker 0 is within 40, so after 200 frames the car faces marker 1.
		car.transform.position = Marker(0) + new Vector3(0, 0, -30);
		p.Do("frames 200");
		Near((Marker(1) - car.transform.position).normalized, car.transform.forward);
	}

	[Fact]
	public void EachTrafficCarGetsOneOfItsTexturesOnItsOwnMaterial()
	{
		using var p = new Play();
		p.Level(1);
		carAI[] cars = Traffic();
		foreach (carAI car in cars)
			Assert.Contains(car.renderer.material.mainTexture, car.GetComponent<change_texture>().tex);
		// Each car must have its own material, so a texture set on one car leaves the others
		// unchanged.
		Assert.Equal(cars.Length, cars.Select(c => c.renderer.material).Distinct().Count());
	}
}
