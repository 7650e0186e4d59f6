using System;
using UnityEngine;

/// <summary>
/// Touch button on every screen; needs a BoxCollider. TouchBegin_Click_Event fires on press,
/// TouchDown_Click_Event on release over the button, both with the button's object.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public event Action<GameObject> TouchBegin_Click_Event;
	public event Action<GameObject> TouchDown_Click_Event;
	public int Tagging;
	[HideInInspector]
	public float px, py;

	void Awake()
	{
		px = transform.localScale.x;
		py = transform.localScale.y;
	}

	/// <summary>
	/// Turns the button's touches off or on; it stays visible.
	/// </summary>
	public void SetActive(bool isActive)
	{
		GetComponent<BoxCollider>().enabled = isActive;
	}

	void OnMouseDown()
	{
		Selected();
		if(TouchBegin_Click_Event != null)
			TouchBegin_Click_Event(gameObject);
	}

	void OnMouseUp()
	{
		Normal();
	}

	void OnMouseUpAsButton()
	{
		if(TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}

	public void Selected()
	{
		transform.localScale = new Vector3(px * 0.9f, py * 0.9f, transform.localScale.z);
	}

	public void Normal()
	{
		transform.localScale = new Vector3(px, py, transform.localScale.z);
	}

	public void Reset()
	{
		Normal();
	}
}
