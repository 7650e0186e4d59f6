/*
 * Drives single game components through the session helpers and checks what they do: car motion
 * and pausing, air drag, wheel suspension on a kerb, the chosen car, level data, path following,
 * trigger zones and the frame rate. Each test starts a game with Game, then runs timed commands
 * with Do and reads the result back through Get, Script and On.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Session;

public class ComponentTests
{
	[Fact]
	public void TheCarDrivesAlongItsHeadingTurnsAndWaitsWhilePaused()
	{
		Game(0);
		Transform car = Get("PoliceCar1").transform;
		Do("wait 4", "drive 0.5 0", "wait 1");
		Assert.Equal(0f, car.position.x, 3);
		Assert.InRange(car.position.z, 10f, 10.5f);
		Do("drive 0.5 1", "wait 1");
		// Half throttle with full steer held for one second leaves the heading near 30 degrees and
		// moves the car past x = 2.
		Assert.InRange(car.eulerAngles.y, 29f, 31f);
		Assert.True(car.position.x > 2f);

		CarDriving driving = Script<CarDriving>("PoliceCar1");
		driving.PauseCar();
		Vector3 stopped = car.position;
		// While paused, a held full throttle must leave z unchanged to three decimals; after
		// resuming, one second of that throttle covers more than 10 units.
		Do("drive 1 0", "wait 1");
		Assert.Equal(stopped.z, car.position.z, 3);
		driving.ResumeCar();
		Do("wait 1");
		Assert.True(car.position.z > stopped.z + 10f);
	}

	[Fact]
	public void AirDragOpposesTheCarsVelocity()
	{
		Game(0);
		Do("wait 4", "drive 0.5 0");
		// Waiting 0.05 s runs one physics step; in the expected value 1000 is the car's mass and
		// 1/60 the step, as in v += F/m dt.
		Do("wait 0.05");
		// 10 on z gives -2 x 10 x 10 x 0.5 = -100 N, taken off the set speed over one step.
		Assert.Equal(10f - 100f / 1000f / 60f, Script<Rigidbody>("PoliceCar1").velocity.z, 4);
		// Frames without a physics step add no drag.
		Do("tap PauseButton", "wait 30", "tap ResumeButton");
		Assert.Equal(10f - 100f / 1000f / 60f, Script<Rigidbody>("PoliceCar1").velocity.z, 4);
	}

	[Fact]
	public void TheWheelsFeelTheGroundAndTheAntiRollBarEvensThem()
	{
		Game(0);
		Do("wait 4", "goto Kerb", "wait 0.05");
		Wheel left = Script<Wheel>("WheelFL"), right = Script<Wheel>("WheelFR");
		Assert.InRange(left.compression, 0.2f, 0.6f);
		Assert.InRange(right.compression, left.compression + 0.3f, 1f);
		// The anti-roll bar gives the front wheels equal and opposite inputs, sized as the
		// compression difference times 10000: compressions of 0.3 and 0.7 give -4000 on the left,
		// checked within 100.
		Assert.Equal(-right.suspensionForceInput, left.suspensionForceInput);
		float force = (left.compression - right.compression) * 10000f;
		Assert.InRange(left.suspensionForceInput, force - 100f, force + 100f);
		WheelHit hit;
		// Index 2 is a WheelCollider. Its downward cast skips every wheel collider, because
		// raycasts leave them out, so the first collider it reaches is Ground.
		Assert.True(Script<Car>("PoliceCar1").colliders[2].GetGroundHit(out hit));
		Assert.Equal("Ground", hit.collider.name);
	}

	[Fact]
	public void CarsManagerTurnsOnTheChosenCarAndTheGamePlay()
	{
		Game(2, 3);
		Assert.True(On("PoliceCar4"));
		Assert.False(On("PoliceCar1"));
		Assert.True(On("GamePlay"));
		Assert.Same(Get("PoliceCar4"), Script<CarsManager>("CarsManager").GetActiveCar());
		Assert.True(Get("Car401").activeSelf);
		Assert.Contains(3, Script<BoostableCarsScript>("BoostableCars").GetList());
	}

	[Fact]
	public void LevelHoldsThePickPointsAndThiefCarsFollowTheirPath()
	{
		Game(5);
		// pickPoints is a private field of Level, so reflection reads it. There are twelve
		// entries, with Level6 at zero-based index 5.
		var pickPoints = (PickPoint[])typeof(Level).GetField("pickPoints", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Script<Level>("Objectives"));
		Assert.Equal(12, pickPoints.Length);
		Assert.Same(Script<PickPoint>("Level6"), pickPoints[5]);
		Transform[] nodes = Script<PathWay>("PathWay2").nodes;
		Assert.Equal(new[] { "Node1", "Node2" }, new[] { nodes[0].name, nodes[1].name });

		Do("goto Kerb", "wait 2");
		Assert.Equal(186f, Get("ThiefCar2").transform.position.x, 0);
		Do("wait 7.5");
		// ThiefCar2 moves along x on its path, from about 186 after 2 s to about 214 after another
		// 7.5 s.
		Assert.Equal(214f, Get("ThiefCar2").transform.position.x, 0);
	}

	[Fact]
	public void ZonesFadeTheSoundAndShowTheirObjectWhileTheCarIsInside()
	{
		Game(0);
		Assert.False(Script<Renderer>("LightZone").enabled);
		AudioSource ambient = Script<AudioSource>("AmbientSound");
		Do("goto SoundZone", "wait 0.5");
		Assert.True(ambient.isPlaying);
		Assert.InRange(ambient.volume, 0.4f, 0.6f);
		Do("wait 1");
		Assert.Equal(1f, ambient.volume);
		Do("goto LightZone");
		Assert.True(Script<Renderer>("LightZone").enabled);
		Do("goto Kerb", "wait 1.1");
		Assert.False(Script<Renderer>("LightZone").enabled);
		Assert.Equal(0f, ambient.volume);
		Assert.False(ambient.isPlaying);
	}

	[Fact]
	public void FramesAreAskedForAndCounted()
	{
		Game(0);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Matches("gui: FPS = 6[0-2]\n", Do("wait 1.1", "show gui"));
	}
}
