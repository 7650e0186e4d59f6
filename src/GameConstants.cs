/*
 * Static game-wide state kept across scene loads: run flags, cash, level and car choice, game mode
 * and ad settings, with helpers backed by saved preferences.
 */
using UnityEngine;

public static class GameConstants {
	
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isMissionCompleted;
	public static bool isCrashed;
	public static bool isShowingObjective;
	public static int totalCash;
	public static int ss = 20,mm;
	/// <summary>
	/// The number of levels; levelNo is 0-based, so the last level is totalLevels - 1.
	/// </summary>
	public static int totalLevels  = 12;
	public static int levelNo;
	public static int selectedCarIndex;
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static int lastLevelIndex;
	public static int TrafficCollisionCount;
	public static bool purchasingWeapon;
	
	public static bool isAdsEnabled = true;
	public static int adMobInterstiailCount = 2;
	
	public static bool isRestoreButtonDisabled()
	{
		// True when removeads, unlocked and unlockcars are all 1, or when unlockeverything alone
		// is 1; missing keys read as 0.
		return (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1 && PlayerPrefs.GetInt("unlockcars",0) == 1) || PlayerPrefs.GetInt("unlockeverything",0) == 1;
	}
	
	public static void DisableAds()
	{
		PlayerPrefs.SetInt("removeads",1);
		PlayerPrefs.Save();
		isAdsEnabled = false;
	}
	
	
	/// <summary>
	/// Clears per-run flags, zeroes totalCash and restores time scale; levelNo, selectedCarIndex
	/// and the game mode keep their values, so level progress survives.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		isMissionCompleted = false;
		totalCash = 0;
		Time.timeScale = 1;
	}
	
}
