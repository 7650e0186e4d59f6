/*
 * Each physics step, pushes two wheels' suspension in opposite directions, in proportion to their
 * compression difference.
 */
using UnityEngine;
//Smart_Police_Driver
public class AntiRollBar : MonoBehaviour {

public Wheel wheel1;
public Wheel wheel2;

public float coefficient = 10000f;

void  FixedUpdate (){
	
	float  force = (wheel1.compression - wheel2.compression)*coefficient;

	wheel1.suspensionForceInput = force;
	wheel2.suspensionForceInput = -force;
}
}
