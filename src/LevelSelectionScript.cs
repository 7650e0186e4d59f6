/*
 * Runs the level-selection screen. The object this sits on holds tiles named Level1, Level2 and so
 * on, and the mouse can drag it sideways to scroll them. Start reads the saved unlocked-level
 * count and adds a LevelCheck to each tile, recording its zero-based index and lock state. Tiles
 * past that count also get a locked background. Releasing the mouse without dragging raycasts for
 * a tile: an open tile is highlighted and its index stored in GameConstants.levelNo, and a locked
 * tile opens the locked dialog. The fly button then loads the Game scene.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
	private Vector3 startingPoint;

	
	private Vector3 screenPoint;
	private Vector3 offset;
	public Camera cam;
	/// <summary>
	/// Set when a drag moves far enough in one frame. It stops the next mouse release from picking
	/// a tile and is cleared after that release.
	/// </summary>
	private bool disableSelection=false;
	private Vector3 scanPos;
	private Vector3 diff;
	private Transform[] LevelsArray;
	public GameObject BackButton; 
	public GameObject FlyButton;
	private GameObject HoverSprite;
	public GameObject LevelLength;
	public GameObject Prefab_LockedBg;
	/// <summary>
	/// Mouse x from the last press or drag frame, so drag distance is measured per frame.
	/// </summary>
	private float oldPoint;
	private GameObject  ButtonSoundObject;
	private float dragIncrement;
	private SceneSwitcher sceneSwitcher;
	public GameObject icon;
	public GameObject LockedDialog;
	public GameObject LockedDialogOkButton;
	private int unlockedLevels;
	private TextMesh LevelText;
	public GameObject hover;
	private DialogButton unlockNowButton;
	private DialogButton unlockAllButton;
	
	RaycastHit[] hits;
	
	/// <summary>
	/// OnEnable runs before Start, so on the first enable no tile has a LevelCheck yet and only the
	/// lock sprites are removed.
	/// </summary>
	void OnEnable(){

		CheckLevelStatus();
	}
	
	void Start () {
		//Google Analytics
		GoogleAnalyticsV4.getInstance().LogScreen("In Level Selection");

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs)!= 1) {
						MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
						MoPubAds.showAd(MoPubAds._interstitialOnStartId);
				}
				// A missing key reads as 0, which leaves only Level1 open.
				unlockedLevels = PlayerPrefs.GetInt ("unlockedlevels");

				// Hides the first child of Level1 through Level(unlockedLevels + 1), the same
				// range the lock test below leaves open, but no further than the level tiles.
				unlockLevels (Mathf.Min(unlockedLevels + 1, transform.childCount));

				Debug.Log ("Unlocked Levels PerefsSaved=" + unlockedLevels);

				sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();

				ButtonSoundObject = GameObject.Find ("ButtonSoundObject");

				BackButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<UnityEngine.GameObject> (BackButton_OnClick);

				FlyButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<UnityEngine.GameObject> (SelectButton_OnClick);

				HoverSprite = GameObject.Find ("Hover");

				// The public LevelLength field is replaced by the parent of the object named
				// LevelLength. OnMouseDrag uses that parent's first child's x as the drag limit.
				LevelLength = GameObject.Find ("LevelLength").transform.parent.gameObject;

				LevelText = GameObject.Find ("LevelText").GetComponent<TextMesh> ();

				LockedDialog = GameObject.Find ("LockedDialog");



				LockedDialogOkButton = GameObject.Find ("LockedDialogOkButton");

				LockedDialogOkButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<UnityEngine.GameObject> (LockedDialogOkButton_OnClick);



				// The dialog is found before it is hidden, because GameObject.Find does not return
				// inactive objects.
				LockedDialog.SetActive (false);



				// Tiles are looked up by name, so a name with no matching child is skipped.
				// Example: unlockedLevels 2 leaves Level1 to Level3 (i 0 to 2) open and gives
				// Level4 onward the locked background.
				for (int i = 0; i < transform.childCount; i++) {
						Transform child = transform.FindChild ("Level" + (i + 1));

						if (child != null) {

								LevelCheck LevelController = child.gameObject.AddComponent<LevelCheck> ();

								
								// Zero-based index. OnMouseUpEvent adds one to get the level
								// number shown and the sprite names.
								LevelController.tagging = i;

								if (i > unlockedLevels) {
										GameObject bg = (GameObject)Instantiate (Prefab_LockedBg, child.position, Quaternion.identity);
										bg.transform.parent = LevelController.transform;

										LevelController.isLocked = true;
								} else {

										LevelController.isLocked = false;
								}
						}

				}

		}
		
		/// <summary>
		/// When the saved "unlocked" flag is 1, marks every tile's LevelCheck unlocked and destroys
		/// all objects tagged LockSprite. Otherwise it does nothing, and tiles without a LevelCheck
		/// are skipped.
		/// </summary>
		public void CheckLevelStatus ()
		{
				if (PlayerPrefs.GetInt("unlocked",0)==1) {
						GameObject[] Locks =GameObject.FindGameObjectsWithTag("LockSprite");
						int count=Locks.Length;

					for (int i = 0; i < transform.childCount; i++) {
						Transform child = transform.FindChild ("Level" + (i + 1));
															
						if (child != null) {
							LevelCheck LevelController= child.gameObject.GetComponent<LevelCheck>();
							if(LevelController != null)
									LevelController.isLocked= false;
								}
					}

					for(int i=0;i<count;i++)
					{
						Destroy(Locks[i]);
					}
				}
		}

		public void UnlockButtons_onClick (GameObject sender)
		{

		GameConstants.lastLevelIndex=2;

		Application.LoadLevel("Store");

		}


		public void StoreSuccessfullPurchaseEventListener (string productId)
		{
	
		}
		
		public void LockedDialogOkButton_OnClick (GameObject sender)
		{
				Debug.Log ("CANCEL BTN CLICKED ======================================");
				LockedDialog.SetActive (false);
				FlyButton.GetComponent<DialogButton> ().SetActive (true);
				BackButton.GetComponent<DialogButton> ().SetActive (true); 
		
		}
		
		/// <summary>
		/// Turns the fly and back buttons off while the dialog shows; LockedDialogOkButton_OnClick
		/// turns them back on.
		/// </summary>
		public void ShowLockedDialog ()
		{
				LockedDialog.SetActive (true);
				FlyButton.GetComponent<DialogButton> ().SetActive (false);
				BackButton.GetComponent<DialogButton> ().SetActive (false); 
		
				
		}
		
		public void SelectButton_OnClick (GameObject sender)
		{
				ButtonSoundObject.audio.Play ();

		Application.LoadLevel("Game");
		}





		public void BackButton_OnClick (GameObject sender)
		{
				ButtonSoundObject.audio.Play ();
				sceneSwitcher.LoadCarSelectionScene (sceneSwitcher.GetLevelSelectionScene ());
			
			}


		/// <summary>
		/// Captures the world-space offset between the strip and the mouse, at the strip's screen
		/// depth, so dragging keeps the grab point under the cursor. Ignored while the locked
		/// dialog is open.
		/// </summary>
		void OnMouseDown ()
		{
			
 if(LockedDialog.activeSelf==true)
			return;

				scanPos = transform.position;
		
		screenPoint = cam.WorldToScreenPoint (scanPos);
	
		offset = scanPos - cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		oldPoint = Input.mousePosition.x;

		
		}
		
	 void OnMouseDrag ()
		{
		
		if(LockedDialog.activeSelf==true)
			return;
		
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		// Horizontal movement of 1.3 pixels or more since the previous frame counts as a drag and
		// blocks selection on release.
		if (Mathf.Abs (Input.mousePosition.x - oldPoint) >= 1.3f) {
			disableSelection = true;
		}
		
		Vector3 currentPosition = cam.ScreenToWorldPoint (currentScreenPoint) + offset;
		
		// Only x follows the mouse. It is clamped between the first LevelLength child's x as the
		// lower bound and -100 as the upper bound.
		transform.position = new Vector3 (Mathf.Clamp (currentPosition.x, LevelLength.transform.GetChild (0).position.x, -100f), transform.position.y, transform.position.z);
		
		// Re-captures offset and oldPoint each frame, so the next frame's threshold check compares
		// against this frame's mouse x.
		OnMouseDown ();
		}
		


		void Update ()
		{
		
		// Release is polled here, so it fires wherever the mouse is released on screen. It is
		// skipped while the locked dialog is open.
		if (Input.GetMouseButtonUp (0) && LockedDialog.activeSelf == false)
				OnMouseUpEvent ();
		
		}

		/// <summary>
		/// Resets every tile to its plain sprite, loaded by its one-based number from Resources, so
		/// only the tile picked afterwards shows the highlighted version.
		/// </summary>
		void setLevelDefault(){


				int index=0;

				for (int i = 0; i < transform.childCount; i++) {
						Transform child = transform.FindChild ("Level" + (i + 1));


			index = i+1;

			Debug.Log("Level Defaults: 2D/Level Selection/Levels/"+index);
			child.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Level Selection/Levels/"+index	, typeof(Sprite)) ;
				}
			}

		/// <summary>
		/// Hides the first child of tiles Level1 through Level{num}; each of those names must exist
		/// under this object.
		/// </summary>
		void unlockLevels(int num){

		

			for (int i = 0; i < num; i++) {

				GameObject child = transform.FindChild ("Level" + (i + 1)).gameObject;



				child.transform.GetChild(0).gameObject.SetActive(false);
			}

		}

	/// <summary>
	/// Checks every collider under the mouse. Only hits tagged Level count, and none count if the
	/// release ended a drag.
	/// </summary>
	void OnMouseUpEvent(){
		
		setLevelDefault();		
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		oldPoint = Input.mousePosition.x;
		
		
		hits = Physics.RaycastAll (ray);

			for (int i = 0; i < hits.Length; i++) {

			RaycastHit hit = hits [i];

						if (hit.collider != null && hit.collider.tag == "Level" && disableSelection == false) {

				
								ButtonSoundObject.audio.Play ();
								// A locked tile only opens the dialog; nothing is stored.
								if (hit.collider.GetComponent<LevelCheck> ().isLocked == true) {



										ShowLockedDialog ();


								} else {

										// Example: tagging 0 sets levelNo to 0, shows "Level 1",
										// and loads sprite "1-2" for the tile and "lvl1" for the
										// icon.
										GameConstants.levelNo = hit.collider.GetComponent<LevelCheck> ().tagging;
										Debug.Log ("levelno" + (GameConstants.levelNo + 1));

										int levelno = GameConstants.levelNo + 1;

					hit.collider.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Level Selection/Levels/"+levelno+"-2"	, typeof(Sprite)) ;

										Debug.Log ("2D/levelselection/Levels/" + levelno + "-2");



										LevelText.text = "Level " + (GameConstants.levelNo + 1);
					icon.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Level Selection/Levels/lvl"+levelno	, typeof(Sprite)) ;

								}
						}

			}
		
		// Cleared after every release, so a drag blocks only the release that ends it.
		disableSelection = false;	
	}
}
