using UnityEngine;

public class BoostableCarsScript : MonoBehaviour {
	//Need to add item here for all the boostable car indexes in Player bind array
	public int[] arrayOfBosstableCars;
	
	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
	/// <summary>
	/// Returns the inspector array itself, so callers share one array.
	/// </summary>
	public int[] GetList(){
		return arrayOfBosstableCars;
	}
}
