using UnityEngine;
//Smart_Police_Driver FPS.
//Display FPS Of Current Level
public class ViewFPS : MonoBehaviour 
{
	private float timeA; 
	private int fps;
	private int lastFPS;
	// Use this for initialization
	void Start () 
	{
		timeA=Time.timeSinceLevelLoad; //Start The Timer From The Current Time
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeSinceLevelLoad-timeA<=1)
		{
			fps++;
		}
		else
		{
			// The +1 counts the frame that closes the one-second window.
			lastFPS=fps+1;
			timeA=Time.timeSinceLevelLoad;//Get The Current Time
			fps=0;
		}
	}
	
	void OnGUI()
	{
	GUI.Box(new Rect(Screen.width/2-50, Screen.height-40 ,100,30), "FPS = " + lastFPS);
	}
}
