/*
 * Looks up the resume, home and restart buttons among its direct children at Start so other
 * scripts can subscribe to them; SetActive shows or hides the whole dialog.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour 
{
	public DialogButton ResumeButton;
	public DialogButton HomeButton;
	public DialogButton RestartButton;
	void Start () 
	{
		ResumeButton=this.transform.FindChild("ResumeButton").GetComponent<DialogButton>();
		HomeButton=this.transform.FindChild("HomeButton").GetComponent<DialogButton>();
		RestartButton=this.transform.FindChild("RestartButton").GetComponent<DialogButton>();
	}

	public void SetActive(bool isActive)
	{
		this.transform.gameObject.SetActive(isActive);
	}
}
