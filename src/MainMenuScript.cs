/*
 * Drives the main menu. Awake slows time to 0.2 and derives GameConstants.isAdsEnabled from a
 * saved preference. Start shows ads unless they were removed, wires the buttons'
 * TouchDown_Click_Event handlers and starts a looping scale tween on the play button. Escape opens
 * an exit dialog and disables the other buttons' colliders until No closes it or Yes quits.
 * IAPPlugin purchase and restore events share one handler that saves the remove-ads flag and tears
 * down ads; it is subscribed only between OnEnable and OnDisable.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public	class MainMenuScript : MonoBehaviour
{
	public GameObject exitDialog;
	
	GameObject ButtonSoundObject;
	GameObject PlayButton;
	
	
	

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	DialogButton button_likeit;
	DialogButton button_notnow;
	GameObject lockedMissionDialog;
	/// <summary>
	/// The mission button currently highlighted; swapped when an open mission is picked.
	/// </summary>
	GameObject selectedMission;

	[DllImport("__Internal")]
	private static extern void sendMail(String subject, String emailId);
	
	DialogButton removeAdsButton;
	DialogButton restoreButton;

	GameObject Logo;
	/// <summary>
	/// Level number used in mission preference keys, in GameConstants.levelNo and in the saved
	/// selectedLevel string.
	/// </summary>
	int index = 1;

	TextMesh text_cash ;
	TextMesh text_rank;

	int missionIndex=1;
	void OnApplicationQuit(){
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	private	SceneSwitcher sceneSwitcher;

	/// <summary>
	/// The purchase starts only when the remove-ads preference is not 1; lastLevelIndex is set to 0
	/// either way.
	/// </summary>
	public void RemoveAdsButton_OnClick (GameObject sender)
	{
		Debug.Log ("Remove Ads Clicked ");
	
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) != 1)
				GetComponent<GooglePlugin> ().BuyProduct ("com.elrevel.removeads");


		GameConstants.lastLevelIndex=0;

	}
	
	public void RestoreButton_OnClick (GameObject sender)
	{
		Debug.Log ("Restore Clicked ");
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) != 1)
				GetComponent<GooglePlugin> ().RestorePurchases ();
		
	}
	
	/// <summary>
	/// Also bound to the restore event, so a restored purchase gets the same treatment. It saves
	/// the flag so later screens skip ads, hides the button, and destroys the banner and both
	/// interstitials.
	/// </summary>
	public void StoreSuccessfullPurchaseEventListener (string categoryName, string skuId, float value)
	{
		
		PlayerPrefs.SetInt (MoPubAds._RemoveAdPrefs, 1);
		PlayerPrefs.Save ();
		
		removeAdsButton.gameObject.SetActive (false);

		MoPubAds.destroyBanner ();
		MoPubAds.destroyAd (MoPubAds._interstitialOnStartId);
		MoPubAds.destroyAd (MoPubAds._interstitialOnGpEndId);
		
	}
	
	/// <summary>
	/// IAPPlugin's events are static, so OnDisable removes these handlers to stop the events from
	/// calling this menu after it is disabled or destroyed.
	/// </summary>
	void OnEnable ()
	{
		IAPPlugin.onPurchaseSuccessfullEvent += StoreSuccessfullPurchaseEventListener;
		
		IAPPlugin.onRestorePurchasesEvent += StoreSuccessfullPurchaseEventListener;
	}
	
	void OnDisable ()
	{
		IAPPlugin.onPurchaseSuccessfullEvent -= StoreSuccessfullPurchaseEventListener;


		IAPPlugin.onRestorePurchasesEvent -= StoreSuccessfullPurchaseEventListener;
		
	}

	void Awake() {
		// The menu runs at one fifth speed. playButton_OnClickListener sets it back to 1, and the
		// play button tween ignores the time scale.
		Time.timeScale = 0.2f;
				GameConstants.isAdsEnabled = true;
		
				// A missing key reads as 0, leaving ads enabled.
				if (PlayerPrefs.GetInt ("removeads", 0) == 1) {
						GameConstants.isAdsEnabled = false;
				}
			if (GameConstants.isAdsEnabled == true) {

						Debug.Log("### Ads    Loaded AdNetworks");
				}
		

	}
	void Start ()
	{
		//Google Analytics
		GoogleAnalyticsV4.getInstance().LogScreen("In MainMenu");

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) != 1) {
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.topLeft);
			MoPubAds.showBanner ();
			
			MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		}
		
		

		sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();

		

		// Child 1 of the exit dialog must be the Yes button and child 2 the No button.
		exitDialog.transform.GetChild (1).GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action < GameObject > (Yes);
		exitDialog.transform.GetChild (2).GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action < GameObject > (No);


		
		PlayButton = GameObject.Find("PlayButton");
		PlayButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action < GameObject > (playButton_OnClickListener);

		GameObject MoreButton= GameObject.Find("MoreButton");
		MoreButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action < GameObject > (moreButton_OnClickListener);
		removeAdsButton = GameObject.Find ("RemoveAdsButton").GetComponent<DialogButton> ();
		removeAdsButton.TouchDown_Click_Event += new System.Action<GameObject> (RemoveAdsButton_OnClick);
		
		// Hidden once ads are disabled.
		removeAdsButton.gameObject.SetActive (GameConstants.isAdsEnabled);
		
		// The restore button is optional; without it restoreButton stays null, and Update and No
		// check for that.
		if (GameObject.Find ("RestoreButton") != null) {
						restoreButton = GameObject.Find ("RestoreButton").GetComponent<DialogButton> ();
						restoreButton.TouchDown_Click_Event += new System.Action<GameObject> (RestoreButton_OnClick);

				}

		ButtonSoundObject = GameObject.Find ("ButtonSoundObject");
		Logo = GameObject.Find("Logo");

		iTween.Stop (PlayButton);
		// Pulses the play button to 0.35 scale and back, one second each way. ignoretimescale
		// keeps it at full speed despite the 0.2 time scale.
		iTween.ScaleTo (PlayButton, iTween.Hash ("name", "play", "x", 0.35f, "y", 0.35f, "z", 0.35f, "time", 1f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInOutBack, "looptype", iTween.LoopType.pingPong));

		Debug.Log ("*******   Ads Enabled " + GameConstants.isAdsEnabled);

		PlayerPrefs.Save ();
		
		// On Android, gets the native activity's instance and asks it to create its exit dialog.
		if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
	}
	
	private void missionSelectionButton_OnClickListener (GameObject sender)
	{
		
		PlayButtonSound ();
		
		// Example: with index 1 and a button Tagging of 3, the mission is open only if preference
		// l1m3 is 1.
		int tag = sender.GetComponent<DialogButton> ().Tagging;
		
		if (PlayerPrefs.GetInt ("l" + index + "m" + tag) == 1) {

			GameConstants.levelNo= index;
			selectedMission.GetComponent<DialogButton>().Normal();
			
			sender.GetComponent<DialogButton>().Selected();
			selectedMission=sender;
		} else {
			// A locked mission opens the dialog and switches off every DialogButton tagged Button
			// until lockedMissionOkButton_OnClickListener switches them back on.
			sender.GetComponent<DialogButton>().Normal();
			lockedMissionDialog.SetActive(true);
			GameObject[] buttonList = GameObject.FindGameObjectsWithTag("Button");
			int count =buttonList.Length;
			
			for(int i=0;i<count;i++)
				buttonList[i].GetComponent<DialogButton>().SetActive(false);
			
			
		}
		
	}
	
	public void lockedMissionOkButton_OnClickListener(GameObject sender){
		PlayButtonSound ();
		
		GameObject[] buttonList = GameObject.FindGameObjectsWithTag("Button");
		int count =buttonList.Length;
		
		lockedMissionDialog.SetActive(false);
		for(int i=0;i<count;i++)
			buttonList[i].GetComponent<DialogButton>().SetActive(true);
		
	}
	
	public void RateusButton_OnClickListener(GameObject sender){
		
		PlayButtonSound();
		AGameUtils.rateUsLink();
	}
	
	void Update ()
	{
		
		
		// Disables colliders rather than the buttons, so they stay visible but cannot be touched
		// behind the dialog. An interstitial also shows unless ads were removed.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			exitDialog.SetActive (true);
			removeAdsButton.gameObject.GetComponent<BoxCollider> ().enabled = false;
			if (restoreButton != null)
				restoreButton.gameObject.GetComponent<BoxCollider> ().enabled = false;			
			PlayButton.GetComponent<BoxCollider> ().enabled = false;
			GameObject MoreButton= GameObject.Find("MoreButton");
			MoreButton.GetComponent<BoxCollider> ().enabled = false;
			if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) != 1) {
				MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			}
		}
	}
	
	private void Yes(GameObject obj) {
		PlayButtonSound ();
		Application.Quit();
		
	}
	
	/// <summary>
	/// Undoes the collider changes made when Escape opened the dialog.
	/// </summary>
	private void No(GameObject obj) {
		PlayButtonSound ();
		exitDialog.SetActive (false);
		removeAdsButton.gameObject.GetComponent<BoxCollider> ().enabled = true;
		if (restoreButton != null)
			restoreButton.gameObject.GetComponent<BoxCollider> ().enabled = true;	
		PlayButton.GetComponent<BoxCollider> ().enabled = true;
		GameObject MoreButton= GameObject.Find("MoreButton");
		MoreButton.GetComponent<BoxCollider> ().enabled = true;
		
	}
	
	
	private void playButton_OnClickListener (GameObject obj)
	{
		// Time.timeScale carries across scenes, so it is reset before leaving; otherwise the next
		// scene would start at 0.2.
		Time.timeScale = 1;
		sceneSwitcher.LoadCarSelectionScene(sceneSwitcher.GetMainMenuScene());
		
		PlayButtonSound ();
	}
	
	private void GameStartButton_OnClickListener (GameObject sender)
	{
		PlayButtonSound ();
		
		// Saves the choice as Level plus index, for example Level1, before loading weapon
		// selection.
		PlayerPrefs.SetString ("selectedLevel", "Level" + index);
		PlayerPrefs.Save ();
		
		Application.LoadLevel ("WeaponSelectionScene");
		
	}
	
	private void storeButton_OnClickListener (GameObject sender)
	{
		sceneSwitcher.LoadCarSelectionScene(sceneSwitcher.GetMainMenuScene());
		PlayButtonSound ();
	}
	
	private void moreButton_OnClickListener (GameObject obj)
	{
		
		PlayButtonSound ();
		AGameUtils.moreAppsLink();
		
		
	}
	
	private void feedbackButton_OnClickListener (GameObject obj)
	{
	}
	
	public void SendFeedbackMail ()
	{
	}
	
	private void PlayButtonSound ()
	{
		ButtonSoundObject.audio.Play ();
	}

}
