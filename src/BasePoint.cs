using UnityEngine;

/// <summary>
/// A point of the objectives: tagging is its kind (1-11), which PickPoint matches against the
/// level's mission values.
/// </summary>
public class BasePoint : MonoBehaviour
{
	public int tagging;
	public bool hasChildren;
	[HideInInspector]
	public bool isChecked;

	public int GetTagging()
	{
		return tagging;
	}
}
