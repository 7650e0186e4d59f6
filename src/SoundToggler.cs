/*
 * Finds a SoundControllerCSharp at start. Calls its ControlSound with true on trigger entry and
 * false on exit, passing fadeTime.
 */
using UnityEngine;

public class SoundToggler:MonoBehaviour {
	private SoundControllerCSharp SoundTogglerCSharp;
	private SoundControllerCSharp soundScript;
	public float fadeTime=1;
	void Start () {
				soundScript = ((SoundControllerCSharp)FindObjectOfType (typeof(SoundControllerCSharp)));
	}
	
	//Sound Controls
	void OnTriggerEnter() {
				soundScript.ControlSound (true, fadeTime);
		}
	
		void OnTriggerExit() {
				soundScript.ControlSound (false, fadeTime);
		}
	
}
