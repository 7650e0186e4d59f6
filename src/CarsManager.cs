/*
 * Spawns the player's chosen car. The children of CarPoints, in hierarchy order, serve as spawn
 * points; the car at GameConstants.selectedCarIndex is activated and placed at the point numbered
 * GameConstants.levelNo, and then the gameplay object is enabled.
 */
using System.Collections;

public class CarsManager : UnityEngine.MonoBehaviour {

    public UnityEngine.GameObject[] Cars;
    public UnityEngine.GameObject GamePlayObject;
    System.Collections.ArrayList paths;
    public UnityEngine.GameObject CarPoints;

    // Use this for initialization
    void Start()
    {
        paths = new System.Collections.ArrayList();

        for (int i = 0; i < CarPoints.transform.childCount; i++)
             paths.Add(CarPoints.transform.GetChild(i));
            
        
        Cars[GameConstants.selectedCarIndex].SetActive(true);
        // levelNo must be below CarPoints' child count; for example, level 2 uses the third child.
        Cars[GameConstants.selectedCarIndex].transform.position = ((UnityEngine.Transform)paths[GameConstants.levelNo]).position;
        Cars[GameConstants.selectedCarIndex].transform.rotation = ((UnityEngine.Transform)paths[GameConstants.levelNo]).rotation;
        GamePlayObject.SetActive(true);
        
    }
    public UnityEngine.GameObject GetActiveCar()
    {
        return Cars[GameConstants.selectedCarIndex];
    }
	// Update is called once per frame
	void Update () {
	
	}
}
