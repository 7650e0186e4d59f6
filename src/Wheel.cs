using UnityEngine;

/// <summary>
/// Suspension of one wheel: compression (0-1) comes from a ray down over the suspension travel;
/// while grounded the wheel pushes the car up by compression x spring + suspensionForceInput.
/// </summary>
public class Wheel : MonoBehaviour
{
	public float radius = 0.3f;
	public float suspensionTravel = 0.4f;
	public float spring = 1000f;
	[HideInInspector]
	public float compression;
	[HideInInspector]
	public float suspensionForceInput;
	Rigidbody body;

	void Start()
	{
		Transform t = transform;
		while(t.rigidbody == null)
			t = t.parent;
		body = t.rigidbody;
	}

	void FixedUpdate()
	{
		RaycastHit hit;
		if(Physics.Raycast(transform.position, -transform.up, out hit, radius + suspensionTravel))
		{
			compression = 1f - Mathf.Clamp01((hit.distance - radius) / suspensionTravel);
			body.AddForceAtPosition(transform.up * (compression * spring + suspensionForceInput), transform.position);
		}
		else
			compression = 0f;
	}
}
