/*
 * Holds per-level mission data, indexed everywhere by GameConstants.levelNo. Awake builds the
 * objective titles. Start collects the child level objects, fills the mission value arrays and
 * traffic flags, then activates the child for the current level. The getters read these tables, so
 * GetObjectiveTitle works after Awake while the others need Start to have run.
 */
using UnityEngine;
using System.Collections;

public class Objectives : MonoBehaviour 
{
    public GameObject[] PickPoints;
    MissionLevels[] missionArray;
    public ArrayList levelsArray;
    ArrayList objectiveTitles;
    public int[] TrafficStateArray;
    CarDriving car;
    
	void Awake () 
    {
        // There are twelve titles, one per level index from 0 to 11; a larger index makes the
        // ArrayList indexer in GetObjectiveTitle throw.
        objectiveTitles = new ArrayList();
        objectiveTitles.Add("Go and pick the police partner from \ndestination");
        objectiveTitles.Add("Refuel Police Car and pick police partner \nfrom Destination.");
        objectiveTitles.Add("Repair Police Car and pick police partner \nfrom Destination.");
        objectiveTitles.Add("Pick police partner from Destination, \nand Drop him at crime scene near shopping mall.");
        objectiveTitles.Add("Pick police partner from Destination, \nRepair police car, \nand Drop partner at Hospital.");
        objectiveTitles.Add("Chase the thief car without hitting \nany traffic vehicle.");
        objectiveTitles.Add("Refuel the police car and then Chase \nthief car without hitting any traffic vehicle.");
        objectiveTitles.Add("Repair Police car, \nthen chase thief car without hitting any \ntraffic vehicle");
        objectiveTitles.Add("Refuel the police car, \nrepair the police car and \nthen chase thief car without hitting any traffic \nvehicle.");
        objectiveTitles.Add("Pick partner from shopping mall, \nrefuel police car, \nand then chase the thief car without hitting \nany traffic vehicle");
        objectiveTitles.Add("Pick partner from hospital, \nrepair police car and then chase the thief \ncar without hitting any traffic vehicle");
        objectiveTitles.Add("Pick Police partner from destination, \nrepair police car, \nrefuel police car and then chase the thief \ncar without hitting any traffic vehicle");
	}

	void Start () 
    {
		
        levelsArray = new ArrayList();
        
        for (int i = 0; i < transform.childCount; i++)
        {
            // Child order in the hierarchy defines the level index, so child 0 is level 0.
            levelsArray.Add(transform.GetChild(i));
        }
        // Values are assigned below for indices 0 through 11, matching the twelve titles.
        missionArray = new MissionLevels[15];
        for (int i = 0; i < missionArray.Length; i++)
        {
            missionArray[i] = new MissionLevels();
        }
        car = GameObject.FindGameObjectWithTag("Car").GetComponent<CarDriving>();
        try
        {
            missionArray[0].levelValues = new int[] { 1 };
            missionArray[1].levelValues = new int[] { 3, 1 };
            missionArray[2].levelValues = new int[] { 4, 1 };
            missionArray[3].levelValues = new int[] { 1, 5 };
            missionArray[4].levelValues = new int[] { 1, 4, 6 };
            missionArray[5].levelValues = new int[] { 10 };
            missionArray[6].levelValues = new int[] { 3,9 };
            missionArray[7].levelValues = new int[] { 4, 11 };
            missionArray[8].levelValues = new int[] { 3,4,9 };
            missionArray[9].levelValues = new int[] { 1,3, 10 };
            missionArray[10].levelValues = new int[] { 1,4, 10 };
            missionArray[11].levelValues = new int[] {1, 4,3, 11 };

            // There is one flag per level: level 0 gets 0 and every later level gets 1, and
            // GetTrafficVisibleState returns them.
            TrafficStateArray = new int[] { 0,1,1,1,1,1,1,1,1,1,1,1};
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
        // Only the current level's child is activated; the others keep whatever state they had in
        // the scene.
        Transform t = (Transform)levelsArray[GameConstants.levelNo];
        t.gameObject.SetActive(true);
	}
    

    /// <summary>
    /// This only deactivates the current level's object; it does not change GameConstants.levelNo
    /// or activate another level.
    /// </summary>
    public void NextLevel()
    {
        ((Transform)levelsArray[GameConstants.levelNo]).gameObject.SetActive(false);        
    }

    public string GetObjectiveTitle()
    {
        return objectiveTitles[GameConstants.levelNo] as string;
    }

    public int[] GetMissionValues()
    {
        // Reads the array set in Start for the current level, so level 4 yields the entry built
        // from { 1, 4, 6 }.
        return missionArray[GameConstants.levelNo].GetValues();
    }

    public CarDriving GetCar()
    {
        return car;
    }
    public int GetTrafficVisibleState()
    {
        return TrafficStateArray[GameConstants.levelNo ];
    }
}
