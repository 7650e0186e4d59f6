/// <summary>
/// Shows this object's renderer only while something is inside the trigger; hidden on Awake.
/// </summary>
public class ToggleObjectTrigger : UnityEngine.MonoBehaviour {

	// Use this for initialization
	void Awake () {
		renderer.enabled = false;
	}

	// Something entered the trigger
	void OnTriggerEnter(){
		renderer.enabled = true;
	}

	// Trigger not touched
	void OnTriggerExit(){
		renderer.enabled = false;
	}
}
