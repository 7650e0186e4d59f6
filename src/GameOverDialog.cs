/*
 * Controls the end-of-level dialog for both success and failure. Start looks up child buttons and
 * captions by name, finds two scene-wide banner objects and hides them. The Show methods show ads
 * unless the remove-ads pref is 1, set the captions and buttons, and then activate this
 * GameObject. Activating it fires OnEnable, which scales the buttons in, and the last visible
 * button's tween calls StopAll to freeze the game with Time.timeScale = 0.
 */
using UnityEngine;


public class GameOverDialog : MonoBehaviour{
	
	public DialogButton HomeButton;
	public DialogButton RestartButton;
	public DialogButton NextButton;
	public TextMesh  cash,time,total_cash;
    private GameObject caption_failed;
    private GameObject caption_levelcomplete;
	private GameObject timeupObject;
	private GameObject crashedObject;


	public GameObject levelcompletion;
	public GameObject gameover;
	// Use this for initialization
	void Start(){
		HomeButton = transform.FindChild("MenuButton").GetComponent<DialogButton>();
		RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
		NextButton = transform.FindChild("NextButton").GetComponent<DialogButton>();

        caption_failed = transform.FindChild("caption_failed").gameObject;
        caption_levelcomplete = transform.FindChild("caption_levelcomplete").gameObject;
		timeupObject = GameObject.Find ("timeupObject");
		crashedObject = GameObject.Find ("crashedObject");
		timeupObject.SetActive (false);
		crashedObject.SetActive (false);


	}
	/// <summary>
	/// The null check skips the button animation until Start has filled in the fields.
	/// </summary>
	void OnEnable()
	{
		if (timeupObject != null)
		{
			AnimateButtons();
		}
	}
	public void Disable()
	{
		if(HomeButton)
			HomeButton.SetActive(false);
		if(RestartButton)
			RestartButton.SetActive(false);
		if(NextButton)
			NextButton.SetActive(false);
	}



	public void Enable()
	{
		if(HomeButton)
			HomeButton.SetActive(true);
		if(RestartButton)
			RestartButton.SetActive(true);
		if(NextButton)
			NextButton.SetActive(true);
	}

	/// <summary>
	/// Toggling the GameObject here also fires OnEnable or OnDisable.
	/// </summary>
	public void SetActive(bool isActive)
	{
		transform.gameObject.SetActive(isActive);
	}

	public  void ShowLevelSuccess()
	{

		// The interstitial is shown only when the remove-ads pref is not 1.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)!=1){
			MoPubAds.showBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
        caption_failed.SetActive(false);
        caption_levelcomplete.SetActive(true);



		NextButton.gameObject.SetActive(true);


        // Reset is called on RestartButton, which the failure path may have moved onto
        // NextButton's position.
        RestartButton.Reset();

		Debug.Log("Level Success: "+GameConstants.levelNo+"   "+GameConstants.totalLevels);

		// For example, with totalLevels 10 and levelNo 9, Next is hidden and Restart takes its
		// place.
		if(GameConstants.levelNo >= GameConstants.totalLevels - 1){
            RestartButton.transform.position = NextButton.transform.position;

			NextButton.gameObject.SetActive(false);


		}
		// Shown last, so that OnEnable animates the buttons as they will stay.
		transform.gameObject.SetActive(true);


       


    }

	public  void ShowLevelFailed(int state, GameObject targetObject)
	{
		

		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)!=1){
			MoPubAds.showBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}

		 // State 1 (time up) and state 2 (crashed) only play their banner animation and leave the
		 // dialog hidden. Any other value shows the dialog at once and sets timeScale to 0.
		 if (state == 1)
		{
			timeupObject.SetActive(true);
			var timeupOriginalScale = timeupObject.transform.localScale;
			timeupObject.transform.eulerAngles = Vector3.zero;
			// The banner punches for 1s, waits 2s, then shrinks to zero over 0.6s. Z stays at 1 so
			// the scale never collapses on that axis.
			iTween.PunchScale(timeupObject, iTween.Hash("x",timeupOriginalScale.x,"y",timeupOriginalScale.y,"z",1,"time",1f));
			iTween.ScaleTo(timeupObject, iTween.Hash ("x",0 ,"y",0,"z",1, "time", 0.6f,"delay",2f,"easetype",iTween.EaseType.easeInBack));
		}
		else if (state == 2)
		{
			crashedObject.SetActive(true);
			var crashedOriginalScale = crashedObject.transform.localScale;
			crashedObject.transform.eulerAngles = Vector3.zero;
			iTween.PunchScale(crashedObject, iTween.Hash("x",crashedOriginalScale.x,"y",crashedOriginalScale.y,"z",1,"time",1f));
			iTween.ScaleTo(crashedObject, iTween.Hash ("x",0 ,"y",0,"z",1, "time", 0.6f,"delay",2f,"easetype",iTween.EaseType.easeInBack)); 
		}
		else
		{
            caption_failed.SetActive(true);
            caption_levelcomplete.SetActive(false);
			SetActive(true);
			Time.timeScale = 0;
		}
		// Next is hidden before Restart moves, so Restart fills Next's slot.
		NextButton.gameObject.SetActive(false);
		RestartButton.transform.position = NextButton.transform.position;
	}

	/// <summary>
	/// Shows the failed caption and the dialog. Unlike the state-0 path, it does not set timeScale
	/// here; StopAll does that later.
	/// </summary>
	public void timeoncomplete(){

		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)!=1){
			MoPubAds.showBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		Debug.Log ("OnComplete");
        caption_failed.SetActive(true);
        caption_levelcomplete.SetActive(false);
		transform.gameObject.SetActive(true);



	}

	private void AnimateButtons()
	{
		// Each button starts at zero scale and grows to its own px/py values.
		HomeButton.transform.localScale = new Vector3(0,0,1);
		RestartButton.transform.localScale = new Vector3(0,0,1);
		NextButton.transform.localScale = new Vector3(0,0,1);
		// StopAll is attached to the last button that finishes while visible. If Next is shown,
		// that is Next (0.5 + 0.4s). Otherwise it is Restart (0.2 + 0.4s).
		if(NextButton.gameObject.activeSelf)
		{
			iTween.ScaleTo(HomeButton.gameObject, iTween.Hash("x",HomeButton.px,"y",HomeButton.py, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(RestartButton.gameObject, iTween.Hash("x",RestartButton.px,"y",RestartButton.py,"delay",0.2, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(NextButton.gameObject, iTween.Hash("x",NextButton.px,"y",NextButton.py,"delay",0.5, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","StopAll", "oncompletetarget", transform.gameObject));
		}
		else
		{
			iTween.ScaleTo(HomeButton.gameObject, iTween.Hash("x",HomeButton.px,"y",HomeButton.py, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(RestartButton.gameObject, iTween.Hash("x",RestartButton.px,"y",RestartButton.py,"delay",0.2, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","StopAll", "oncompletetarget", transform.gameObject));
			iTween.ScaleTo(NextButton.gameObject, iTween.Hash("x",NextButton.px,"y",NextButton.py,"delay",0.5, "time", 0.4f,"easetype",iTween.EaseType.easeOutBounce));
		}
	}

	/// <summary>
	/// Called by name through iTween's oncomplete and pauses gameplay once the buttons have landed.
	/// </summary>
	public void StopAll()
	{
		Debug.Log("STOP ALL FUNCTION CALLED ++++++++++++++++++++++++++++++++++++");
		Time.timeScale = 0;
	}
	
}
