/*
 * Fades the sound's volume from its current level to maxVolume or 0 over fadeTime, cancelling any
 * running fade; fading out ends by stopping playback.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades this object's sound in (playing) or out (then stopped).
/// </summary>
public class SoundControllerCSharp : MonoBehaviour
{
	public float maxVolume = 1f;

	public void ControlSound(bool on, float fadeTime)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(on, fadeTime));
	}

	IEnumerator Fade(bool on, float fadeTime)
	{
		if(on && !audio.isPlaying)
			audio.Play();
		float from = audio.volume;
		float to = on ? maxVolume : 0f;
		// A fadeTime of 0 or less skips the loop and sets the target volume at once.
		for(float t = 0f; t < fadeTime; t += Time.deltaTime)
		{
			audio.volume = Mathf.Lerp(from, to, t / fadeTime);
			yield return null;
		}
		audio.volume = to;
		if(!on)
			audio.Stop();
	}
}
