using UnityEngine;

public class LevelCheck : MonoBehaviour {
	
	/// <summary>
	/// Zero-based level index; the player sees this as tagging plus one.
	/// </summary>
	public int tagging;
	public bool isLocked=true;
	// Use this for initialization
	void Start () {
	
	}
	

}
