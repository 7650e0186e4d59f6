using System;
using UnityEngine;

/// <summary>
/// The trigger of a reachable point: the car's collider entering it reaches the point.
/// </summary>
public class Point : BasePoint
{
	public static event Action<GameObject> DropPoint;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag != "CarCollider")
			return;
		if(DropPoint != null)
			DropPoint(gameObject);
		((PickPoint)FindObjectOfType(typeof(PickPoint))).NextPoint(transform, tagging);
	}
}
