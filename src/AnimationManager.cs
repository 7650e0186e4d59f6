using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// On the police chase animation: each time it is enabled, PoliceAnimationFinished is raised once
/// its clip has played.
/// </summary>
public class AnimationManager : MonoBehaviour
{
	public static event Action PoliceAnimationFinished;

	void OnEnable()
	{
		StartCoroutine(WaitForClip());
	}

	IEnumerator WaitForClip()
	{
		yield return new WaitForSeconds(animation.clip.length);
		if(PoliceAnimationFinished != null)
			PoliceAnimationFinished();
	}
}
