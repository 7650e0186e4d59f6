/*
 * Turns this object to face target each frame while target is set.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if(target != null)
			transform.LookAt(target);
	}
}
