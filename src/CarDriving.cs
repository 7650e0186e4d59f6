using UnityEngine;

/// <summary>
/// Drives a player car through its Rigidbody: throttle pushes it along its heading and steer turns
/// it, unless it is stopped.
/// </summary>
public class CarDriving : MonoBehaviour
{
	public float throttle;
	public float steer;
	public bool isStopped;
	public float maxSpeed = 20f;
	public float turnSpeed = 60f;

	void FixedUpdate()
	{
		if(isStopped)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}
		transform.Rotate(0f, steer * turnSpeed * throttle * Time.deltaTime, 0f);
		rigidbody.velocity = transform.forward * (throttle * maxSpeed);
	}

	public void PauseCar()
	{
		rigidbody.velocity = Vector3.zero;
		throttle = 0f;
		isStopped = true;
	}

	public void ResumeCar()
	{
		isStopped = false;
	}
}
