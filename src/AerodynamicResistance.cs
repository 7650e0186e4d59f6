/*
 * Applies air drag each physics step in the body's local frame, so each local axis has its own
 * coefficient.
 */
using UnityEngine;
//Smart_Police_Driver
public class AerodynamicResistance : MonoBehaviour {

	public Vector3  coefficients = new Vector3(3.0f, 4.0f, 0.5f);
	
	void FixedUpdate () 
	{
		Vector3 localVelocity= transform.InverseTransformDirection(rigidbody.velocity);
		Vector3 localVelocitySquared =new Vector3(Mathf.Abs(localVelocity.x),Mathf.Abs(localVelocity.y), Mathf.Abs(localVelocity.z));
		
		// Each axis gets -2·v·|v|·coefficient, so z speed 10 with coefficient 0.5 gives -100,
		// always opposing motion.
		Vector3 airDragForceVector =Vector3.Scale(Vector3.Scale(localVelocity,localVelocitySquared*-2.0f),coefficients);
		
		rigidbody.AddForce(transform.TransformDirection(airDragForceVector));
	}
	
	
	
	
}
