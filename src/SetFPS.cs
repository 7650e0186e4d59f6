using UnityEngine;

//Smart_Police_Driver
public class SetFPS : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Requests 60 frames per second; vSync settings can override this.
		Application.targetFrameRate=60;//Normal Frame rate
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
