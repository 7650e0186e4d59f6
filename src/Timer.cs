using UnityEngine;

/// <summary>
/// Counts game time once started, after a delay; it stops while timeScale is 0.
/// </summary>
public class Timer : MonoBehaviour
{
	float delay;
	float elapsed;
	bool running;

	/// <summary>
	/// Seconds that pass before the count starts.
	/// </summary>
	public void SetTimeDuration(int seconds)
	{
		delay = seconds;
	}

	public void StartTimer()
	{
		running = true;
	}

	public void reset()
	{
		running = false;
		elapsed = 0f;
	}

	/// <summary>
	/// Whole seconds counted so far.
	/// </summary>
	public int GetElapsedTime()
	{
		return (int)Mathf.Max(0f, elapsed - delay);
	}

	void Update()
	{
		if(running)
			elapsed += Time.deltaTime;
	}
}
