/*
 * Finds its two buttons by child name in Start, overwriting any already assigned, and shows or
 * hides the whole dialog object through SetActive.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour
{
	public DialogButton RateUsButton;
	public DialogButton RateLaterButton;

	void Start()
	{
		RateUsButton = transform.FindChild("RateUsButton").GetComponent<DialogButton>();
		RateLaterButton = transform.FindChild("RateLaterButton").GetComponent<DialogButton>();
	}

	public void SetActive(bool isActive)
	{
		this.transform.gameObject.SetActive(isActive);
	}
}
