public class Car : UnityEngine.MonoBehaviour 
{
	public UnityEngine.GameObject[] Wheels;                //References the wheel gameobjects of the car
	public UnityEngine.WheelCollider[] colliders;        //References wheel colliders
	private float currentVelocity = 0.0f;
	
	// Use this for initialization
	void Start () {
		currentVelocity = 1.0f;
	}
	//Update is called once per frame
	void Update () {
		for (int i = 0; i < colliders.Length; i++) 
		{
			//For every wheel, check if grounded
			UnityEngine.WheelCollider W = colliders[i];

			UnityEngine.WheelHit hit = new UnityEngine.WheelHit();

			// GetGroundHit is false when the wheel touches nothing, so hit is read only for
			// grounded wheels.
			if (W.GetGroundHit(out hit))
			{
				// Wheel radius plus the contact point's local height, along the wheel's up axis.
				// Radius 0.4 with hit at local y -0.5 gives -0.1.
				UnityEngine.Vector3 groundVerticalDistance = W.transform.up * (W.radius + W.transform.InverseTransformPoint(hit.point).y);
			}
		}
	}
}
