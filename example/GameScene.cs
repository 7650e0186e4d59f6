// The Game scene. The HUD and dialogs come first, so their Start runs before Game's; then the
// world (point groups, thief cars on their paths, traffic, zones), the chase animation, the four
// player cars (off), and last CarsManager, which turns on the chosen car and the game-play
// object with the 12 levels of Objectives.
using UnityEngine;
using static Make;

public static class GameScene
{
	public static void Build()
	{
		Sound("ButtonSoundObject", null);
		// Centered at y -0.5 and 1 high, the ground's top face lies at y 0, and it spans 4000
		// units each way.
		Box(Obj("Ground", null, 0f, 0f), new Vector3(0f, -0.5f, 0f), new Vector3(4000f, 1f, 4000f));
		// SmoothFollowCSharp gets no target here; its LateUpdate looks up the active object tagged
		// Car itself.
		GameObject main = Obj("Main Camera", null, 0f, 5f, -10f, "MainCamera");
		main.AddComponent<Camera>();
		main.AddComponent<SmoothFollowCSharp>();
		// Its target is left unset, so the arrow does not turn until one is assigned.
		Obj("Arrow", main, 0f, -1f, 5f).AddComponent<Arrow>();
		// Pitched 90 degrees at 300 up, this camera looks straight down on the world.
		Camera map = Cam("Map HUD Camera", null, 0f, 300f, 0f, 1f);
		map.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		map.orthographicSize = 100f;

		// HUD and dialogs, seen by the HUD camera far above the world.
		GameObject hud = Obj("HUD", null, 0f, 1000f);
		// Depth 2 draws the HUD after the map camera.
		Cam("HUDCamera", hud, 0f, 0f, -10f, 2f);
		Text("LevelNo", hud, -6f, 4.5f);
		Text("text_gametime", hud, 0f, 4.5f);
		Text("text_gamecash", hud, 5f, 4.5f);
		Obj("livesBarBgObject", hud, -6f, 3.5f).AddComponent<SpriteRenderer>();
		Text("LivesText", hud, -5f, 3.5f);
		Button("PauseButton", hud, 7f, 4f);
		Button("SirenButton", hud, 7f, 2.5f);
		Button("headLightsButton", hud, 7f, 1f);
		Obj("Controller", hud, 0f, -4f);
		// At z -5, Black is nearer the HUD camera than any dialog (z -1 to -4), so while shown it
		// lies in front of them all.
		Obj("Black", hud, 0f, 0f, -5f).AddComponent<SpriteRenderer>();
		// Timer is a root object outside the HUD, so switching HUD parts off leaves it counting.
		Obj("Timer", null, 0f, 0f).AddComponent<Timer>();

		GameObject objective = Obj("ObjectiveDialog", hud, 0f, 0f, -1f);
		Button("CrossButton", objective, 4f, 2f);
		Text("text_objective", objective, 0f, 0f);
		objective.AddComponent<ObjectiveDialog>();

		GameObject mission = Obj("MissionStatDialog", hud, 0f, 2f, -1f);
		GameObject current = Obj("CurrentObjectiveSprite", mission, 0f, 0f);
		Text("text_current", current, 0f, 0f);
		Text("text_caption", current, 0f, 0.5f, "Current Objective");
		GameObject next = Obj("NextObjectiveSprite", mission, 0f, -1.5f);
		Text("text_next", next, 0f, 0f);
		Text("text_caption", next, 0f, 0.5f, "Next Objective");
		Obj("ObjectiveTick", hud, 3f, 2f, -1f).AddComponent<SpriteRenderer>();
		mission.AddComponent<MissionStatDialog>().objectiveSoundClip = new AudioClip();

		// Dialogs step toward the camera, pause at -2, game over at -3, rate-us at -4, so a later
		// one overlaps an earlier one.
		GameObject pause = Obj("PauseDialog", hud, 0f, 0f, -2f);
		Button("ResumeButton", pause, -3f, -2f);
		Button("HomeButton", pause, 0f, -2f);
		Button("RestartButton", pause, 3f, -2f);
		pause.AddComponent<PauseDialog>();

		GameObject over = Obj("GameOverDialog", hud, 0f, 0f, -3f);
		Button("MenuButton", over, -3f, -3f);
		// A RestartButton also sits under PauseDialog; the host's tap, finding by name, tells them
		// apart only by which one is active.
		Button("RestartButton", over, 0f, -3f);
		Button("NextButton", over, 3f, -3f);
		Text("caption_failed", over, 0f, 3f, "Mission Failed");
		Text("caption_levelcomplete", over, 0f, 3f, "Mission Complete");
		var gameOver = over.AddComponent<GameOverDialog>();
		gameOver.time = Text("text_time", over, 0f, 1f);
		gameOver.cash = Text("text_cash", over, 0f, 0f);
		gameOver.total_cash = Text("text_totalcash", over, 0f, -1f);
		Obj("timeupObject", hud, 0f, 0f, -4f).AddComponent<SpriteRenderer>();
		Obj("crashedObject", hud, 0f, 0f, -4f).AddComponent<SpriteRenderer>();

		GameObject rate = Obj("RateUsDialog", hud, 0f, 0f, -4f);
		Button("RateUsButton", rate, -2f, -1f);
		Button("RateLaterButton", rate, 2f, -1f);
		rate.AddComponent<RateUsDialog>();

		// Point groups: each root is a BasePoint of its kind, its children the points to reach.
		Obj("pumpPoint", Group("PetrolPumps", "PetrolPump1", 3, 0f, 100f), 8f, 0.5f);
		Group("RepairShops", "RepairShop1", 4, 60f, 100f);
		Group("ShoppingMalls", "ShoppingMall1", 5, 120f, 100f);
		Group("Hospitals", "Hospital1", 6, 180f, 100f);
		Group("Banks", "Bank1", 8, 240f, 100f);
		// Nodes are x, z pairs local to the path: car 1 circles a 30-unit square from (30,0) round
		// to (0,0), and car 2 runs between (60,0) and (0,0).
		ThiefCar(1, 9, 300f, 100f, 30f, 0f, 30f, 30f, 0f, 30f, 0f, 0f);
		ThiefCar(2, 10, 170f, 40f, 60f, 0f, 0f, 0f);
		ThiefCar(3, 11, 400f, 100f, 30f, 0f, 30f, 30f, 0f, 30f, 0f, 0f);

		GameObject traffic = Obj("TotalTraffic", null, 0f, 0f, -60f, "TotalTraffic");
		// Boxes centered at y 1 and 2 high rest on the ground; the cars stand 20 apart in x.
		for(int i = 1; i <= 3; i++)
			Box(Obj("TrafficCar" + i, traffic, 20f * (i - 1), 0f, 0f, "TrafficCars"), new Vector3(0f, 1f, 0f), new Vector3(2f, 2f, 4f));

		GameObject ambient = Obj("AmbientSound", null, -60f, 0f);
		// A fade starts from the current volume, so a fade in rises from silence.
		ambient.AddComponent<AudioSource>().volume = 0f;
		ambient.AddComponent<SoundControllerCSharp>();
		GameObject soundZone = Obj("SoundZone", null, -60f, 0f, 0f);
		Box(soundZone, new Vector3(0f, 2f, 0f), new Vector3(10f, 4f, 10f), true);
		soundZone.AddComponent<SoundToggler>();
		GameObject lightZone = Obj("LightZone", null, -60f, 0f, 40f);
		Box(lightZone, new Vector3(0f, 2f, 0f), new Vector3(10f, 4f, 10f), true);
		lightZone.AddComponent<SpriteRenderer>();
		lightZone.AddComponent<ToggleObjectTrigger>();
		// A kerb under the right wheels of a car put at its place.
		Box(Obj("Kerb", null, -120f, 0f), new Vector3(1f, 0.1f, 0f), new Vector3(1f, 0.2f, 6f));

		GameObject fps = Obj("FPS", null, 0f, 0f);
		fps.AddComponent<SetFPS>();
		fps.AddComponent<ViewFPS>();
		Obj("BoostableCars", null, 0f, 0f).AddComponent<BoostableCarsScript>().arrayOfBosstableCars = new int[] { 2, 3 };

		// The police chase shown after a won level from the 6th on.
		GameObject chase = Obj("ChaseAnimation", null, 0f, 0f, -200f, "ChaseAnimation");
		// AnimationManager waits this 3-second length after each enable before raising
		// PoliceAnimationFinished.
		chase.AddComponent<Animation>().clip = new AnimationClip { length = 3f };
		chase.AddComponent<AnimationManager>();
		for(int i = 1; i <= 3; i++)
			Obj("ThiefCar" + i + "01", chase, 10f * i, 0f);
		var chaseCars = chase.AddComponent<AnimationCarsManager>();
		chaseCars.Cars = new GameObject[4];
		for(int i = 0; i < 4; i++)
			chaseCars.Cars[i] = Obj("Car" + (i + 1) + "01", chase, 10f * i, 0f, -10f);

		var manager = Obj("CarsManager", null, 0f, 0f).AddComponent<CarsManager>();
		manager.Cars = new GameObject[4];
		// All four cars are tagged Car but built inactive; FindGameObjectWithTag returns only
		// active objects, so the camera and host reach just the car that is turned on.
		for(int i = 0; i < 4; i++)
			manager.Cars[i] = PoliceCar(i + 1);
		manager.CarPoints = Obj("CarPoints", null, 0f, 0f);
		// Built off, GamePlay keeps Objectives and every level under it inactive until it is
		// turned on.
		manager.GamePlayObject = Off(Obj("GamePlay", null, 0f, 0f));
		GameObject objectives = Obj("Objectives", manager.GamePlayObject, 0f, 0f);
		var levels = objectives.AddComponent<Objectives>();
		objectives.AddComponent<Level>();
		for(int i = 1; i <= GameConstants.totalLevels; i++)
		{
			// Level i's car point and level object sit at x 40(i-1), so level 3 is at x 80.
			Obj("CarPoint" + i, manager.CarPoints, 40f * (i - 1), 0.5f);
			GameObject level = Off(Obj("Level" + i, objectives, 40f * (i - 1), 0f));
			level.AddComponent<PickPoint>().objectiveScript = levels;
			// Each pick-up point has tagging 1 and stands 30 along z from its level; its partner
			// is 4 along x inside it.
			GameObject partner = Obj("Partner" + i, PointAt("PickUp" + i, level, 1, 0f, 30f, false), 4f, 0f);
			partner.AddComponent<Animation>();
			partner.AddComponent<Passenger>();
		}
	}

	/// <summary>
	/// The 6 x 3 x 6 trigger centered at y 1.5 spans y 0 to 3; Point acts when a collider tagged
	/// CarCollider enters it.
	/// </summary>
	static GameObject PointAt(string name, GameObject parent, int tagging, float x, float z, bool hasChildren)
	{
		GameObject g = Obj(name, parent, x, 0f, z);
		Box(g, new Vector3(0f, 1.5f, 0f), new Vector3(6f, 3f, 6f), true);
		Point point = g.AddComponent<Point>();
		point.tagging = tagging;
		point.hasChildren = hasChildren;
		return g;
	}

	static GameObject Group(string name, string point, int tagging, float x, float z)
	{
		GameObject root = Obj(name, null, x, 0f, z);
		BasePoint group = root.AddComponent<BasePoint>();
		group.tagging = tagging;
		group.hasChildren = true;
		return PointAt(point, root, tagging, 0f, 0f, true);
	}

	// A thief car group with one car that drives round the PathWay through the given x, z nodes.
	static void ThiefCar(int n, int tagging, float x, float z, params float[] nodes)
	{
		// The thief car is the group's point itself, so it keeps that trigger and adds a solid
		// body; the tag is set here because PointAt sets none.
		GameObject car = Group("ThiefCars" + n, "ThiefCar" + n, tagging, x, z);
		car.tag = "ThiefCars";
		Box(car, new Vector3(0f, 1f, 0f), new Vector3(3f, 2f, 5f));
		// Nodes are children of a path placed at the group's x, z; Way_Points reads their world
		// positions.
		PathWay path = Obj("PathWay" + n, null, x, 0f, z).AddComponent<PathWay>();
		path.isCircular = true;
		for(int i = 0; i < nodes.Length; i += 2)
			Obj("Node" + (i / 2 + 1), path.gameObject, nodes[i], 0f, nodes[i + 1]);
		car.AddComponent<Way_Points>().path = path;
	}

	static GameObject PoliceCar(int n)
	{
		GameObject car = Obj("PoliceCar" + n, null, 0f, 0.5f, 0f, "Car");
		car.AddComponent<Rigidbody>().mass = 1000f;
		car.AddComponent<AudioSource>();
		// Point's trigger reacts to this child's tag CarCollider; the car itself is tagged Car.
		Box(Obj("CarCollider", car, 0f, 0f, 0f, "CarCollider"), new Vector3(0f, 1.4f, 0f), new Vector3(2f, 3f, 4f));
		Sound("SirenS", car);
		Obj("HeadLight", car, 0f, 1f, 2f);
		var body = car.AddComponent<Car>();
		body.Wheels = new GameObject[4];
		body.colliders = new WheelCollider[4];
		var bar = car.AddComponent<AntiRollBar>();
		string[] names = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
		for(int i = 0; i < 4; i++)
		{
			// Even indices go left (x -1) and the first two go front (z +1.5): index 3, WheelRR,
			// lands at (1, 0, -1.5).
			body.Wheels[i] = Obj(names[i], car, i % 2 == 0 ? -1f : 1f, 0f, i < 2 ? 1.5f : -1.5f);
			body.colliders[i] = body.Wheels[i].AddComponent<WheelCollider>();
			body.colliders[i].radius = 0.3f;
			body.colliders[i].suspensionDistance = 0.4f;
		}
		// The anti-roll bar gets only the front wheels, indices 0 and 1.
		bar.wheel1 = body.Wheels[0].AddComponent<Wheel>();
		bar.wheel2 = body.Wheels[1].AddComponent<Wheel>();
		car.AddComponent<CarDriving>();
		car.AddComponent<Game>();
		car.AddComponent<DetectThiefScript>();
		car.AddComponent<AerodynamicResistance>();
		return Off(car);
	}
}
