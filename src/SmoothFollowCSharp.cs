using UnityEngine;

/// <summary>
/// Keeps the camera behind the active car (tag "Car") at distance and height, turned by
/// rotationOffset degrees, eased by the two dampings. Reset puts back the values of Start.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public float rotationOffset;
	float startDistance, startHeight, startHeightDamping, startRotationDamping, startRotationOffset;

	void Start()
	{
		startDistance = distance;
		startHeight = height;
		startHeightDamping = heightDamping;
		startRotationDamping = rotationDamping;
		startRotationOffset = rotationOffset;
	}

	void LateUpdate()
	{
		if(target == null)
		{
			GameObject car = GameObject.FindGameObjectWithTag("Car");
			if(car == null)
				return;
			target = car.transform;
		}
		float angle = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y + rotationOffset, rotationDamping * Time.deltaTime);
		float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		Vector3 position = target.position - Quaternion.Euler(0f, angle, 0f) * Vector3.forward * distance;
		transform.position = new Vector3(position.x, y, position.z);
		transform.LookAt(target);
	}

	public void Reset()
	{
		distance = startDistance;
		height = startHeight;
		heightDamping = startHeightDamping;
		rotationDamping = startRotationDamping;
		rotationOffset = startRotationOffset;
	}
}
