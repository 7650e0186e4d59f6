// The MainMenu scene: the main menu, car selection, level selection and mode selection screens,
// each a root object with its own camera; the main menu is the only one on at start.
using UnityEngine;
using static Make;

public static class MenuScene
{
	public static void Build()
	{
		Sound("ButtonSoundObject", null);
		// The switcher is handed its three screens at the end of Build, once each of them exists.
		SceneSwitcher switcher = Obj("SceneSwitcher", null, 0f, 0f).AddComponent<SceneSwitcher>();

		// Main menu
		GameObject menu = Obj("MainMenu", null, 0f, 0f);
		Cam("MenuCamera", menu, 0f, 0f, -10f, 0f);
		Obj("Logo", menu, 0f, 3.5f).AddComponent<SpriteRenderer>();
		Button("PlayButton", menu, 0f, 0f).transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		Button("MoreButton", menu, -5f, -3f);
		Button("RemoveAdsButton", menu, 0f, -3f);
		Button("RestoreButton", menu, 5f, -3f);
		GameObject exit = Obj("ExitDialog", menu, 0f, 0f, -1f);
		Text("ExitText", exit, 0f, 1f, "Do you want to exit?");
		Button("YesButton", exit, -2f, -1f);
		Button("NoButton", exit, 2f, -1f);
		// The exit dialog is switched off at build time, so the main menu starts without it, and
		// MainMenuScript holds it by reference.
		Off(exit);
		var mainMenu = menu.AddComponent<MainMenuScript>();
		mainMenu.exitDialog = exit;
		menu.AddComponent<GooglePlugin>();

		// Car selection
		GameObject cars = Obj("CarSelection", null, 0f, 0f);
		Cam("CarCamera", cars, 0f, 0f, -10f, 0f);
		var carSelection = cars.AddComponent<CarSelectionScript>();
		// Cars and CarSpecs share index i with PriceArray, so Car3 (index 2) costs 3000; the
		// power, speed and steer arrays are created zero-filled.
		carSelection.Cars = new Transform[4];
		carSelection.CarSpecs = new Transform[4];
		for(int i = 0; i < 4; i++)
		{
			// All four car models share one spot, and so do all four spec objects.
			carSelection.Cars[i] = Obj("Car" + (i + 1), cars, 0f, 2f, 5f).transform;
			carSelection.CarSpecs[i] = Obj("CarSpec" + (i + 1), cars, -4f, -1f).transform;
		}
		carSelection.PriceArray = new int[] { 1000, 2000, 3000, 5000 };
		carSelection.enginePowerArray = new int[4];
		carSelection.speedArray = new int[4];
		carSelection.steerArray = new int[4];
		Button("NextButton", cars, 6f, 0f);
		Button("PrevButton", cars, -6f, 0f);
		Button("SelectButton", cars, 3f, -4f);
		Button("BackButton", cars, -6f, 4f);
		Button("CarBuyButton", cars, 0f, -2f);
		Button("UnlockAllButton", cars, 6f, 4f);
		Obj("LockSprite", cars, 0f, 1f).AddComponent<SpriteRenderer>();
		Text("text_price", cars, 4f, 2f);
		Text("text_totalcash", cars, 4f, 3f);
		Text("text_enginepower", cars, -4f, -2f);
		Text("text_enginespeed", cars, -4f, -3f);
		Text("text_steer", cars, -4f, -4f);
		GameObject carLocked = Obj("LockedDialog", cars, 0f, 0f, -2f);
		Button("LockedDialogOkButton", carLocked, 0f, -1f);

		// Level selection: the strip of level tiles lies at x -100, dragged between LevelLength and
		// its start; its collider is in front of the tiles.
		GameObject levels = Obj("LevelSelection", null, 0f, 0f);
		Camera levelCamera = Cam("LevelCamera", levels, -100f, 0f, -10f, 0f);
		GameObject strip = Obj("Levels", levels, -100f, 0f);
		// Tile i sits at local x -9 + 3i, so tile 1 is at -6 and tile 12 at 27; the box spans x
		// -7.5 to 28.5 at z -1, in front of the tiles at 0 and their locks at -0.1, so it is hit
		// first.
		Box(strip, new Vector3(10.5f, 0f, -1f), new Vector3(36f, 3f, 0.1f));
		for(int i = 1; i <= GameConstants.totalLevels; i++)
		{
			GameObject tile = Obj("Level" + i, strip, -9f + 3f * i, 0f, 0f, "Level");
			tile.AddComponent<SpriteRenderer>();
			Box(tile, Vector3.zero, new Vector3(2f, 2f, 0.1f));
			Obj("Lock", tile, 0f, 0f, -0.1f).AddComponent<SpriteRenderer>();
		}
		GameObject bounds = Obj("LevelBounds", levels, -100f, 0f);
		// LevelLength is 30 left of the bounds at x -100, so it stands at world x -130.
		Obj("LevelLength", bounds, -30f, 0f);
		Text("LevelText", levels, -100f, 3.5f, "Level 1");
		GameObject icon = Obj("LevelIcon", levels, -96f, 3.5f);
		icon.AddComponent<SpriteRenderer>();
		GameObject fly = Button("FlyButton", levels, -94f, -4f);
		GameObject back = Button("BackButton", levels, -106f, 4f);
		GameObject levelLocked = Obj("LockedDialog", levels, -100f, 0f, -2f);
		Button("LockedDialogOkButton", levelLocked, 0f, -3f);
		// Prefabs is off and 1000 below, so LockedBg under it is never shown itself; the level
		// script gets it as Prefab_LockedBg.
		GameObject prefabs = Off(Obj("Prefabs", null, 0f, -1000f));
		GameObject lockedBg = Obj("LockedBg", prefabs, 0f, 0f, 0f, "LockSprite");
		lockedBg.AddComponent<SpriteRenderer>();
		var levelSelection = strip.AddComponent<LevelSelectionScript>();
		levelSelection.cam = levelCamera;
		levelSelection.BackButton = back;
		levelSelection.FlyButton = fly;
		levelSelection.icon = icon;
		levelSelection.Prefab_LockedBg = lockedBg;

		// Mode selection: no button of this build leads here.
		GameObject modes = Obj("ModeSelection", null, 0f, 0f);
		Cam("ModeCamera", modes, 0f, 0f, -10f, 0f);
		var modeSelection = modes.AddComponent<ModeSelection>();
		// Each mode button is given straight to ModeSelection; the back button is named
		// ModeBackButton, unlike the BackButton of the other two screens.
		modeSelection.CareerModeButton = Button("CareerModeButton", modes, -3f, 0f);
		modeSelection.FreeModeButton = Button("FreeModeButton", modes, 3f, 0f);
		modeSelection.BackButton = Button("ModeBackButton", modes, -6f, 4f);

		// Screens are switched off only after their contents and scripts are added; MainMenu stays
		// on, and ModeSelection goes off without being given to the switcher, which has no field
		// for it.
		switcher.MainMenuScene = menu;
		switcher.CarSelectionScene = Off(cars);
		switcher.LevelSelectionScene = Off(levels);
		Off(modes);
	}
}
