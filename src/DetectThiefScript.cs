using UnityEngine;
using System.Collections;

public class DetectThiefScript : MonoBehaviour {
	[HideInInspector]
	public bool isTrafficCollided;
	[HideInInspector]
	public bool isThiefCaught;
	private int hitCooldown;
	private CarDriving carDrivingScriptObj;
	private Game gameScriptObj;
	// Use this for initialization
	void Start ()
	{
		carDrivingScriptObj=transform.GetComponent<CarDriving>();//Get carDrivingScript obj
		gameScriptObj=transform.GetComponent<Game>();//Get gameScript obj
		hitCooldown = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 rayOrigin = transform.position;
		Vector3 rayDirection = transform.forward;
		RaycastHit  hit;
		// Only the forward ray is cast, up to 100 units; a thief car hit by it stops and counts as
		// caught.
		bool doesHit = Physics.Raycast(rayOrigin, rayDirection, out hit, 100);
		if(doesHit==true) //Raycast to detect thief cars
		{
			doesHit=false;
			if(hit.collider!=null)
			{	
				if(hit.collider.transform.tag =="ThiefCars")//Detect Thief Cars
				{
					hit.collider.transform.GetComponent<Way_Points>().follow=false;//Stop thief from moving
					isThiefCaught=true;
					Debug.Log("Thief Car Chased By Police.." + hit.collider.transform.name + " " +hit.collider.transform.tag);				
				}
			}
		}
	}
	//Collision Detection
	void OnCollisionEnter (Collision collision)
	{
		Debug.Log("Collider Name = " + collision.collider.transform.name + "Collider Tag = "+ collision.collider.transform.tag);
		if(collision.collider.transform.tag =="ThiefCars")//Detect Collison for Thief Cars
		{
			collision.collider.transform.GetComponent<Way_Points>().follow=false;//Stop thief from moving
			isThiefCaught=true;
			Debug.Log("Thief Car Chased By Police.. ");
		}
		else if(collision.collider.transform.tag =="TrafficCars")
		{
			
			transform.audio.Play();
			if(GameConstants.levelNo==1 || GameConstants.levelNo==2 || GameConstants.levelNo==3 || GameConstants.levelNo==4 )
			{
				// While hitCooldown is 1, traffic hits in levels 1-4 are ignored until EndCooldown
				// clears it.
				if(hitCooldown==0)
				{
					GameConstants.TrafficCollisionCount++;
					// The third counted hit pauses the car and restarts the count.
					if(GameConstants.TrafficCollisionCount==3)
					{
						gameScriptObj.ReduceLife(GameConstants.TrafficCollisionCount,GameConstants.levelNo);//Reduce Life
						isTrafficCollided=true;
						carDrivingScriptObj.PauseCar();
						GameConstants.TrafficCollisionCount=0;
						hitCooldown = 1;
						StartCoroutine(EndCooldown());
					}
					else
					{
						gameScriptObj.ReduceLife(GameConstants.TrafficCollisionCount,GameConstants.levelNo);//Reduce Life
						hitCooldown = 1;
						StartCoroutine(EndCooldown());
					}
				}
			}
			else if(GameConstants.levelNo==5 || GameConstants.levelNo==6 || GameConstants.levelNo==7 || GameConstants.levelNo==8 )
			{	
				// In levels 5-8 the count rises on every hit, even during the cooldown, so a
				// second hit always pauses the car.
				GameConstants.TrafficCollisionCount++;
				if(GameConstants.TrafficCollisionCount==2)
				{
					gameScriptObj.ReduceLife(GameConstants.TrafficCollisionCount,GameConstants.levelNo);//Reduce Life
					isTrafficCollided=true;
					carDrivingScriptObj.PauseCar();
					GameConstants.TrafficCollisionCount=0;					
					hitCooldown = 1;
					StartCoroutine(EndCooldown());
				}
				else if(hitCooldown==0)
				{
					gameScriptObj.ReduceLife(GameConstants.TrafficCollisionCount,GameConstants.levelNo);//Reduce Life
					hitCooldown = 1;
					StartCoroutine(EndCooldown());
				}
			}
			//Police Dies. No many chances
			else
			{
				// Any other level costs a life and pauses the car on the first traffic hit.
				gameScriptObj.ReduceLife(1,GameConstants.levelNo);//Reduce Life
				isTrafficCollided=true;
				carDrivingScriptObj.PauseCar();
			}
		}
	}	
	/// <summary>
	/// Clears the cooldown five seconds after a counted hit.
	/// </summary>
	private IEnumerator EndCooldown()
	{
		yield return new WaitForSeconds(5.0f);
		Debug.Log("Co Routine Start");
		hitCooldown = 0;
	}
}
