using UnityEngine;

public class AnimationCarsManager : MonoBehaviour {
	public GameObject[] Cars;
	// Use this for initialization
	void Start () {
		// Only the selected car is shown, so the index must fall within Cars.
		Cars[GameConstants.selectedCarIndex].SetActive(true);
		
	}
	
}
