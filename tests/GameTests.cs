using UnityEngine;
using Xunit;
using static Session;

public class GameTests
{
	[Fact]
	public void PauseStopsTimeAndResumeGoesOn()
	{
		Game(1);
		Do("wait 3.5", "tap PauseButton");
		Assert.True(On("PauseDialog"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(On("Controller"));
		Do("tap ResumeButton");
		Assert.False(On("PauseDialog"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(On("Controller"));
		Assert.Equal(0, Engine.exceptions);
	}
}
