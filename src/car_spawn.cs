/*
 * Places cars on the path formed by this object's children: Awake builds the waypoint list, then
 * Start puts a random car at each listed index except the last, aims it at the next listed
 * waypoint, hands it this object through msg and starts its route one waypoint past its spawn
 * point.
 */
using System;
using UnityEngine;

[Serializable]
public class car_spawn : MonoBehaviour
{
	private Transform[] waypoints;

	private GameObject waypointContainer;

	public int[] spawn_car_at;

	public GameObject[] cars;

	private int j;

	public virtual void Awake()
	{
		this.waypointContainer = this.gameObject;
		this.GetWaypoints();
	}

	public virtual void Start()
	{
		this.spawn_car();
	}

	public virtual void Update()
	{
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

	public virtual void spawn_car()
	{
		for (int i = 0; i < this.spawn_car_at.Length - 1; i++)
		{
			// Integer Range excludes 3, so only cars 0 to 2 are chosen.
			GameObject car = (GameObject)UnityEngine.Object.Instantiate(cars[UnityEngine.Random.Range(0, 3)], waypoints[spawn_car_at[i]].position, Quaternion.identity);
			car.SendMessage("msg", this.gameObject);
			carAI ai = (carAI)car.GetComponent("carAI");
			car.transform.LookAt(waypoints[spawn_car_at[i + 1]]);
			ai.currentWaypoint = spawn_car_at[i] + 1;
		}
	}
}
