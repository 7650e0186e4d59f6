/*
 * Runs a mission as an ordered series of waypoints. Start puts this object's children and eight
 * scene groups into one points array. It then shows only the points whose BasePoint tagging equals
 * the first mission value, and aims the Arrow at that point. Each time a point is reached,
 * NextPoint advances pointIndex, pays cash and moves the car and camera according to the tagging.
 * It then repeats the matching pass to activate the next target and set the dialog texts. The
 * dialog's completion event and several coroutines later resume driving, or finish the mission
 * once every mission value has been used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PickPoint : MonoBehaviour 
{
	/// <summary>
	/// Start rebuilds this array, so any inspector value is replaced. The children come first, and
	/// the eight groups fill indices childCount to childCount+7.
	/// </summary>
	public Transform[] points;
	/// <summary>
	/// GetMissionValues() is the list of taggings, one per step, indexed by pointIndex.
	/// </summary>
	public Objectives objectiveScript;
	/// <summary>
	/// Each of these is overwritten by GameObject.Find in Start.
	/// </summary>
	public Transform petrolPumps, repairShops, shoppingMalls, hospitals, bank,ThiefCar1,ThiefCar2,ThiefCar3;
	private GameObject blackBg;
	
	public GameObject bodyGlow;
	/// <summary>
	/// Holds the passengers found under the last tagging-1 point. It stays null until such a point
	/// is reached, yet the drop branches and the walk listener iterate it.
	/// </summary>
	private Animation[] animations;
	/// <summary>
	/// Index of the current mission step. It starts at 0 and rises by one on every NextPoint call,
	/// so reaching the mission value count means the mission is complete.
	/// </summary>
	private int pointIndex = 0;
	private CarDriving car;
	private GameObject Controllers = null;
	/// <summary>
	/// Set to 1 once a pick (1) or drop (2) point becomes the target, and reset to 0 when one is
	/// reached. While a count is 1, the matching pass hides further points with that tagging.
	/// Example: children 0 and 3 are both tagged 1 and the step is 1. Index 0 is shown and sets the
	/// count to 1, so index 3 is hidden.
	/// </summary>
	private int pickPointCount = 0,dropPointCount = 0;
	private GameObject Arrow = null;
	private ObjectiveDialog objectivesDialog;
	/// <summary>
	/// At the start of NextPoint these still hold the texts from the previous call, which is what
	/// ShowNextObjective receives.
	/// </summary>
	private string nextObjectiveText = "", currentObjectiveText = "";
	private MissionStatDialog missionDialog;
    /// <summary>
    /// Plays the same role as the pick and drop counts, for tagging 7. It is set when a tagging-7
    /// point becomes the target and cleared when one is reached.
    /// </summary>
    public bool isGoldBagPickedByCar;
    public bool isMoneyBagPickedByCar;
    /// <summary>
    /// The last point passed to NextPoint. The dialog completion listener hides it.
    /// </summary>
    private Transform previusPoint = null;
	// Use this for initialization
	void Start () 
	{
		// This check uses the inspector-assigned Objectives, because the field is only reassigned
		// further down.
		if(objectiveScript.GetTrafficVisibleState() == 0)
			GameObject.FindGameObjectWithTag("TotalTraffic").SetActive(false);
		Debug.Log("Mission Value = " + objectiveScript.GetMissionValues().Length);
		blackBg = GameObject.Find("Black");   
		
		missionDialog = GameObject.Find("MissionStatDialog").GetComponent<MissionStatDialog>();
		// When the dialog finishes, OnLevelCompleteEventListner resumes the car and the controls.
		missionDialog.OnCompleteEvent += new System.Action<GameObject>(OnLevelCompleteEventListner);
		
		// A time of 0 makes the black overlay transparent at once. The petrol pump branch later
		// fades it in again.
		iTween.FadeTo(blackBg, iTween.Hash("time", 0, "alpha", 0));
		petrolPumps = GameObject.Find("PetrolPumps").transform;
		repairShops = GameObject.Find("RepairShops").transform;
		shoppingMalls = GameObject.Find("ShoppingMalls").transform;
		hospitals = GameObject.Find("Hospitals").transform;
		bank = GameObject.Find("Banks").transform;
		ThiefCar1 = GameObject.Find ("ThiefCars1").transform;
		ThiefCar2 = GameObject.Find ("ThiefCars2").transform;
		ThiefCar3 = GameObject.Find ("ThiefCars3").transform;
		
		Controllers = GameObject.Find("Controller");
		
		// The Objectives reference is replaced with the parent's component here, but the traffic
		// check at the top of Start has already used the inspector-assigned one, so both must be set.
		objectiveScript = transform.parent.GetComponent<Objectives>();
		car = objectiveScript.GetCar();

		// Eight extra slots for the scene groups. Example: with 5 children the length is 13, and
		// the groups sit at 5 to 12.
		points = new Transform[transform.childCount + 8];
		Arrow = GameObject.Find("Arrow");
		for(int i = 0; i < transform.childCount; i++)
		{
			points[i] = transform.GetChild(i);
		}
		points[transform.childCount] = petrolPumps;
		points[transform.childCount + 1] = repairShops;
		points[transform.childCount + 2] = shoppingMalls;
		points[transform.childCount + 3] = hospitals;
		points[transform.childCount + 4] = bank;
		points[transform.childCount + 5] = ThiefCar1;
		points[transform.childCount + 6] = ThiefCar2;
		points[transform.childCount + 7] = ThiefCar3;
		
		// Every entry's BasePoint is used directly, so each child and group needs one. Only the
		// first mission value is matched here.
		for(int i = 0; i < points.Length; i++)
		{
			BasePoint point = points[i].GetComponent<BasePoint>();
			point.isChecked = false;
			if(point.tagging == objectiveScript.GetMissionValues()[0])
			{
				// Here dropPointCount is still 0 and the gold flag keeps its inspector value. In
				// practice this hides only repeat tagging-1 points after the first one, which sets
				// pickPointCount below.
				if( ( (point.GetTagging() == 1 && pickPointCount == 1) || (point.GetTagging() == 2 && dropPointCount == 1) || (point.GetTagging() == 7 && isGoldBagPickedByCar) ) )
				{
					points[i].gameObject.SetActive(false);
				}
				
				else
				{
					Debug.Log("Next Objective " + point.name + "   " + point.GetTagging());
					points[i].gameObject.SetActive(true);
					Arrow.GetComponent<Arrow>().target = points[i];
					// For taggings above 2 other than 7, the Arrow targets the point's first child
					// when it has one.
					if(point.tagging > 2 && point.tagging != 7 && points[i].childCount > 0)
					{
						Arrow.GetComponent<Arrow>().target = points[i].GetChild(0);
					}
				}
				if(point.GetTagging() == 1)
					pickPointCount = 1;
			}
			else
				points[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Called with the reached point and its tagging. It first advances the step or completes the
	/// mission, then marks the point and runs the tagging's branch. Last, it picks the next target
	/// from the new pointIndex.
	/// </summary>
	public void NextPoint(Transform previousPoint_, int tagging)
	{
		previusPoint = previousPoint_;
			Debug.Log("Mission Value = " + objectiveScript.GetMissionValues().Length);
			// Example: with 3 mission values, the calls at pointIndex 0 and 1 show the next
			// objective. At pointIndex 2 the test 2 < 2 fails, so the mission completes and
			// pointIndex becomes 3.
			if(pointIndex < objectiveScript.GetMissionValues().Length - 1)
			{
				Debug.Log("Mission's Next Objective Loaded");
			 	missionDialog.ShowNextObjective(currentObjectiveText, nextObjectiveText);
				Controllers.SetActive(false);
				pointIndex = pointIndex + 1;
			}
			else
			{
				pointIndex = pointIndex + 1;
				print ("Mission Completed ========== PointIndex"+pointIndex + "  Total: " + objectiveScript.GetMissionValues().Length);
				GameConstants.isMissionCompleted = true;
			 	missionDialog.ShowObjectiveComplete();
				Controllers.SetActive(false);
				// Levels 0 to 4 finish at once with the traffic hidden. Any other level waits 4
				// seconds before MissionCompleteCoroutine runs.
				if(GameConstants.levelNo != 0 && GameConstants.levelNo != 1 && GameConstants.levelNo != 2 && GameConstants.levelNo != 3 && GameConstants.levelNo != 4)
				{
				StartCoroutine(MissionCompleteCoroutine(4f, previousPoint_.gameObject));
				}
				else
				{
				// Traffic that Start hid can no longer be found.
				if(objectiveScript.GetTrafficVisibleState() != 0)
				GameObject.FindGameObjectWithTag("TotalTraffic").SetActive(false);
				StartCoroutine(MissionCompleteCoroutine(0f, previousPoint_.gameObject));
				}
			}
			// Marking the point checked makes the matching pass below skip it, even if the next
			// step asks for the same tagging.
			previousPoint_.GetComponent<BasePoint>().isChecked = true;
			if(tagging == 1)
			{
				currentObjectiveText = "Good Job. Partner Picked.";
				pickPointCount = 0;
				// Rewards differ per tagging: 90 for pick and drop, 60 for fuel, 200 for repair,
				// 110 for the mall and hospital, 300 for gold, 250 for the bank and 340 for each
				// thief car.
				car.gameObject.GetComponent<Game>().SetCash(90);
				car.PauseCar();
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -105f;
				// Each passenger is detached from the point and walks to the car. A new walk
				// handler is added on every pick, and it fires OnWalkCompleteEventListener, which
				// parents the passengers to the car.
				animations = previousPoint_.GetComponentsInChildren<Animation>();
				for(int i = 0; i < animations.Length; i++)
				{
					animations[i].transform.parent = null;
					animations[i].gameObject.GetComponent<Passenger>().Walk(car.gameObject);
					animations[i].gameObject.GetComponent<Passenger>().OnWalkCompleteEvent += new System.Action<GameObject>(OnWalkCompleteEventListener);
				}
			}
			else if(tagging == 2)
			{
				currentObjectiveText = "Well Done. Partner Dropped at destination.";
				car.gameObject.GetComponent<Game>().SetCash(90);
				dropPointCount = 0;
				car.PauseCar();
				Camera.main.GetComponent<SmoothFollowCSharp>().height = 10f;
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -100;
				Camera.main.GetComponent<SmoothFollowCSharp>().distance = 18f;
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationDamping = 18f;
				Camera.main.GetComponent<SmoothFollowCSharp>().heightDamping = 18f;
				
				for(int i = 0; i < animations.Length; i++)
				{
					if(animations[i] != null)
					{
						animations[i].transform.parent = car.transform;
							animations[i].transform.position = car.transform.position;
						animations[i].transform.rotation = previousPoint_.rotation;
						animations[i].gameObject.SetActive(true);
						animations[i].Play("Drop");
						
						animations[i].transform.Translate(0, 0, 10);
						animations[i].gameObject.GetComponent<Passenger>().Drop();
						
						Destroy(animations[i].gameObject, 5);
						StartCoroutine(EndDropPassengerCoroutine(3));
					}
				}
				StartCoroutine(EndDropPassengerCoroutine(5));
			}
			
			else if(tagging == 3)
			{
				currentObjectiveText = " Fuel Re-Filled";
				car.gameObject.GetComponent<Game>().SetCash(60);
				car.PauseCar();
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -155;
				// Random.Range with ints excludes its maximum, so the pick is an index from 0 to
				// list.Count-1.
				int childs = previousPoint_.childCount;
				ArrayList list = new ArrayList();
				// The pump needs at least one child named "pumpPoint". If there is none, the
				// random pick below indexes an empty list.
				for(int i = 0; i < childs; i++)
				{
					if(previousPoint_.GetChild(i).name == "pumpPoint")
					{
						list.Add(previousPoint_.GetChild(i).gameObject);
					}
				}
				// Reactivates every sibling, then hides the whole group under the parent, so no
				// other station of that group stays visible. The same pattern recurs in the later
				// branches.
				Transform parent = previousPoint_.parent;
				childs = parent.childCount;
				for(int i = 0; i < childs; i++)
				{
					parent.GetChild(i).gameObject.SetActive(true);
				}
				parent.gameObject.SetActive(false);
				// Fades to black over 0.5 seconds. On completion iTween calls
				// AdjustCarPositionOnPetrolPump on this object with the chosen pumpPoint, so the
				// car is moved while the screen is dark.
				iTween.FadeTo(blackBg, iTween.Hash("time", 0.5f, "alpha", 1, "oncomplete", "AdjustCarPositionOnPetrolPump", "oncompleteparams", list[Random.Range(0, list.Count)], "oncompletetarget", gameObject));	
			}
			
			else if(tagging == 4)
			{
				currentObjectiveText = "Car Repaired";
				car.gameObject.GetComponent<Game>().SetCash(200);
				Controllers.SetActive(false);
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationDamping = 38f;
				Camera.main.GetComponent<SmoothFollowCSharp>().heightDamping = 38f;
				Camera.main.GetComponent<SmoothFollowCSharp>().height = 16f;
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -200;
				Camera.main.GetComponent<SmoothFollowCSharp>().distance = 25f;
				
				// Snaps the car to the point's x and z and keeps its height. With no steering and
				// throttle 0.6 it rolls forward for 1.5 seconds before StopCarInServiceStation
				// halts it.
				car.transform.position = new Vector3(previousPoint_.position.x, car.transform.position.y, previousPoint_.position.z);
				car.transform.rotation = previousPoint_.rotation;
				car.steer = 0f;
				car.throttle = 0.6f;
				
				StartCoroutine(StopCarInServiceStation(1.5f));
				
				Transform parent = previousPoint_.parent;
				int childs = parent.childCount;
				for(int i = 0; i < childs; i++)
				{
					parent.GetChild(i).gameObject.SetActive(true);
				}
				parent.gameObject.SetActive(false);
			}
			else if(tagging == 5 || tagging == 6)
			{
				currentObjectiveText = "Partner dropped at the Hospital";
				// Tagging 6 keeps the hospital text and 5 replaces it with the mall text. Both
				// drop the passengers gathered at the last pick.
				if(tagging == 5)
				{
					currentObjectiveText = "Partner dropped at the shopping mall";
				}
				car.gameObject.GetComponent<Game>().SetCash(110);
				dropPointCount = 0;
				car.PauseCar();
				Camera.main.GetComponent<SmoothFollowCSharp>().height = 10f;
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -100;
				Camera.main.GetComponent<SmoothFollowCSharp>().distance = 18f;
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationDamping = 18f;
				Camera.main.GetComponent<SmoothFollowCSharp>().heightDamping = 18f;
				
				for(int i = 0; i < animations.Length; i++)
				{
					if(animations[i] != null)
					{
						animations[i].transform.parent = car.transform;
						
						animations[i].transform.position = car.transform.position;
						
						animations[i].transform.rotation = previousPoint_.rotation;
						animations[i].gameObject.SetActive(true);
						animations[i].Play("Drop");
						
						animations[i].transform.Translate(0, 0, 10);
						animations[i].gameObject.GetComponent<Passenger>().Drop();
						
						Destroy(animations[i].gameObject, 5);
						StartCoroutine(EndDropPassengerCoroutine(3));
					}
				}

				Transform parent = previousPoint_.parent;
				int childs = parent.childCount;
				for(int i = 0; i < childs; i++)
				{
					parent.GetChild(i).gameObject.SetActive(true);
				}
				parent.gameObject.SetActive(false);
			}
			else if(tagging == 7)
			{
				
				currentObjectiveText = "Gold Bag Theft";
				car.gameObject.GetComponent<Game>().SetCash(300);
				car.PauseCar();
				Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -105f;
			// Clearing the flag lets the matching pass show a later tagging-7 point.
			isGoldBagPickedByCar = false;
				StartCoroutine(EndDropPassengerCoroutine(3));
			}
		else if(tagging == 8)
		{
			
			currentObjectiveText = "cash Recieved on Bank !";
			car.gameObject.GetComponent<Game>().SetCash(250);
			car.PauseCar();
			Controllers.SetActive(false);
			Camera.main.GetComponent<SmoothFollowCSharp>().rotationDamping = 38f;
			Camera.main.GetComponent<SmoothFollowCSharp>().heightDamping = 38f;
			Camera.main.GetComponent<SmoothFollowCSharp>().height = 16f;
			Camera.main.GetComponent<SmoothFollowCSharp>().rotationOffset = -200;
			Camera.main.GetComponent<SmoothFollowCSharp>().distance = 25f;
			
			Transform parent = previousPoint_.parent;
			int childs = parent.childCount;
			for(int i = 0; i < childs; i++)
			{
				parent.GetChild(i).gameObject.SetActive(true);
			}
			parent.gameObject.SetActive(false);
			// Set when the bank point is reached. Nothing in this class reads it.
			isMoneyBagPickedByCar = true;
			StartCoroutine(StopCarInServiceStation(1.5f));
		}

		else if(tagging == 9)
		{
			
			currentObjectiveText = "Thief Car Has Been Caught By Police !";
			car.gameObject.GetComponent<Game>().SetCash(340);
			car.PauseCar();
			Controllers.SetActive(false);
			
			Transform parent = previousPoint_.parent;
			int childs = parent.childCount;
			for(int i = 0; i < childs; i++)
			{
				parent.GetChild(i).gameObject.SetActive(true);
			}
			parent.gameObject.SetActive(false);
			// A zero wait stops the car on the next frame and resumes it 0.1 seconds later.
			StartCoroutine(StopCarInServiceStation(0));
		}
		else if(tagging == 10)
		{
			
			currentObjectiveText = "Thief Car Has Been Caught By Police !";
			car.gameObject.GetComponent<Game>().SetCash(340);
			car.PauseCar();
			Controllers.SetActive(false);
			
			Transform parent = previousPoint_.parent;
			int childs = parent.childCount;
			for(int i = 0; i < childs; i++)
			{
				parent.GetChild(i).gameObject.SetActive(true);
			}
			parent.gameObject.SetActive(false);
			StartCoroutine(StopCarInServiceStation(0));
		}
		else if(tagging == 11)
		{
			
			currentObjectiveText = "Thief Car Has Been Caught By Police !";
			car.gameObject.GetComponent<Game>().SetCash(340);
			car.PauseCar();
			Controllers.SetActive(false);
			
			Transform parent = previousPoint_.parent;
			int childs = parent.childCount;
			for(int i = 0; i < childs; i++)
			{
				parent.GetChild(i).gameObject.SetActive(true);
			}
			parent.gameObject.SetActive(false);
			StartCoroutine(StopCarInServiceStation(0));
		}
		// Activates unchecked points whose tagging equals the mission value at the new pointIndex.
		// Points that don't match keep their current active state. Once pointIndex passes the last
		// value, every point is hidden.
		for(int i = 0; i < points.Length; i++)
		{
			BasePoint point = points[i].GetComponent<BasePoint>();
			if(pointIndex < objectiveScript.GetMissionValues().Length )
			{
				if(point.GetTagging() == objectiveScript.GetMissionValues()[pointIndex] && point.isChecked == false)
				{
					if( ( (point.GetTagging() == 1 && pickPointCount == 1) || (point.GetTagging() == 2 && dropPointCount == 1) || (point.GetTagging() == 7 && isGoldBagPickedByCar) ) )
					{
						Debug.Log("False: ++++++++++++++++" + points[i].name);
						points[i].gameObject.SetActive(false);
					}
					else
					{
						points[i].gameObject.SetActive(true);
						Debug.Log("True +++++++++ " + points[i].gameObject.name + "   " + point.GetTagging());
						Arrow.GetComponent<Arrow>().target = points[i];
						// When the BasePoint reports children, the Arrow aims at the point's first
						// child rather than the point itself.
						if(point.hasChildren == true && points[i].childCount > 0)
						{
							Arrow.GetComponent<Arrow>().target = points[i].GetChild(0);
						}
						if(point.GetTagging() == 1)
						{
							 nextObjectiveText = "Pick Police Partner From Destination";
						}
						else if(point.GetTagging() == 2)
						{
							nextObjectiveText = "Drop Police Partner !";
						}
						else if(point.GetTagging() == 3)
						{
							nextObjectiveText = "Now Refuel the Police Car.";
						}
						else if(point.GetTagging() == 4)
						{
							nextObjectiveText = "Fix the Police Car at Service station";
						}
						else if(point.GetTagging() == 5)
						{
							nextObjectiveText = "Reach at Shopping Mall";
						}
						else if(point.GetTagging() == 6)
						{
							nextObjectiveText = "Go to Crime Scene at Hospital";
						}	
						else if(point.GetTagging() == 7)
						{
							nextObjectiveText = "Collect gold from the bag !";
						}
						else if(point.GetTagging() == 8)
						{
							nextObjectiveText = "Collect Cash From Destination !";
						}
						else if(point.GetTagging() == 9)
						{
							nextObjectiveText = "Chase The Thief Car ! Hurry Up !";
						}
						else if(point.GetTagging() == 10)
						{
							nextObjectiveText = "Chase The Thief Car ! Hurry Up !";
						}
						else if(point.GetTagging() == 11)
						{
							nextObjectiveText = "Chase The Thief Car ! Hurry Up !";
						}
					}
					// These flags are set even when the point was hidden, so any later matching
					// points in this pass stay hidden.
					if(point.GetTagging() == 1)
						pickPointCount = 1;
					if(point.GetTagging() == 2)
						dropPointCount = 1;
            if(point.GetTagging() == 7)
						isGoldBagPickedByCar = true;
				}
			}
			else
			{
				points[i].gameObject.SetActive(false);
			}
		}
		// After completion the dialog keeps what ShowObjectiveComplete displayed.
		if(GameConstants.isMissionCompleted == false)
		{
			missionDialog.SetCurrentObjectiveText(currentObjectiveText);
			missionDialog.SetNextObjectiveText(nextObjectiveText);
		}
	}
	
	/// <summary>
	/// Hides the reached point. If it has children, its siblings are reactivated, though the parent
	/// itself is left as it is. Driving and the controls resume, and after the last step the car is
	/// marked stopped instead.
	/// </summary>
	public void OnLevelCompleteEventListner(GameObject sender)
	{
		if(previusPoint != null)
		{
			previusPoint.gameObject.SetActive(false);
			BasePoint point = previusPoint.GetComponent<BasePoint>();
			if(point.hasChildren == true)
			{
				Transform parent = previusPoint.parent;
				int childs = parent.childCount;
				for(int i = 0; i < childs; i++)
				{
					parent.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		missionDialog.SetActive(false);
		car.ResumeCar();
		Controllers.SetActive(true);
		if(pointIndex < objectiveScript.GetMissionValues().Length )
		{
			car.ResumeCar();
		}
		else
		{
			car.isStopped = true;
						Controllers.SetActive(true);
		}
	}
	
	/// <summary>
	/// After the delay this hides the Arrow, stops the car and hides the final point. It then finds
	/// and disables the controls if needed and calls MissionComplete on the car's Game. The log
	/// reads a Point component, not BasePoint.
	/// </summary>
	IEnumerator MissionCompleteCoroutine(float time, GameObject previousPoint)
	{
		print ("In MissionCompleteCoroutine ===============================");
		yield return new WaitForSeconds(time);
		Arrow.SetActive(false);
		car.isStopped = true;
		Debug.Log("Mission Complete Point Tag :" + previousPoint.GetComponent<Point>().tagging);
		previousPoint.gameObject.SetActive(false);
		if(Controllers == null)
		{
			Controllers = GameObject.Find("Controller");
		}
		Controllers.SetActive(false);
		print ("MissionCompleteCoroutine Executed ===============================");
		car.gameObject.GetComponent<Game>().MissionComplete();
	}
	
	/// <summary>
	/// Runs once per passenger whose walk ends. It hides that passenger and reparents all the
	/// passengers to the car, taking the car's position and rotation.
	/// </summary>
	public void OnWalkCompleteEventListener(GameObject sender)
	{
		PlayPickAnimation();
		sender.SetActive(false);
		for(int i = 0; i < animations.Length; i++)
		{
			animations[i].transform.parent = car.transform;
			animations[i].transform.position = car.transform.position;
			animations[i].transform.rotation = car.transform.rotation;
		}
	}
	
	public void OnDropCompleteEventListener(GameObject sender)
	{
		sender.SetActive(false);
		for(int i = 0; i < animations.Length; i++)
		{
		}
	}
	
	public void PlayPickAnimation()
	{
		Camera.main.GetComponent<SmoothFollowCSharp>().Reset();
	}
	
	/// <summary>
	/// Shared by the drop, gold and mall/hospital branches. After the wait it resets the camera and
	/// resumes the car.
	/// </summary>
	IEnumerator EndDropPassengerCoroutine(float time)
	{
		yield return new WaitForSeconds(time);
		Camera.main.GetComponent<SmoothFollowCSharp>().Reset();
		car.ResumeCar();
	}
	
	/// <summary>
	/// Invoked by iTween's oncomplete while the screen is black. It moves the car onto the pump
	/// point, then fades the overlay out over 1 second after a 1-second delay, and releases the
	/// car.
	/// </summary>
	public void AdjustCarPositionOnPetrolPump(GameObject position)
	{
		
		car.transform.position = position.transform.position;
		car.transform.rotation = position.transform.rotation;
		iTween.FadeTo(blackBg, iTween.Hash("delay", 1.0f, "time", 1, "alpha", 0));
		car.isStopped = false;
		Camera.main.GetComponent<SmoothFollowCSharp>().Reset();
		
	}

	/// <summary>
	/// After the wait the car is stopped with zero throttle. It is then resumed 0.1 s later by
	/// ResumeCarFromServiceStation, which also restores the camera and the controls.
	/// </summary>
	IEnumerator StopCarInServiceStation(float time)
	{
		yield return new WaitForSeconds(time);
		car.isStopped = true;
		car.throttle = 0f;
		StartCoroutine(ResumeCarFromServiceStation(0.1f));
	}
	
	/// <summary>
	/// Restores the car, camera and controls that the repair, bank and thief branches took away.
	/// </summary>
	IEnumerator ResumeCarFromServiceStation(float time)
	{
		yield return new WaitForSeconds(time);
		car.ResumeCar();
		Camera.main.GetComponent<SmoothFollowCSharp>().Reset();
		Controllers.SetActive(true);
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects. Retrying each frame while the field is null
	/// covers a Controller that was inactive or absent when Start ran.
	/// </summary>
	void Update () 
	{
		if(Controllers == null)
		{
			Controllers = GameObject.Find("Controller");
		}
	}
}
