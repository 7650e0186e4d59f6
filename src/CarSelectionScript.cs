/*
 * Runs a car showroom that shows one car model and its spec panel at a time. The arrow buttons
 * step selectedIndex through Cars, and each car's ownership is kept in PlayerPrefs under "car" +
 * index, where 1 means owned and 0 or a missing key means locked. Start finds the scene's labels
 * and buttons by name and subscribes the click handlers, and every later view change reuses those
 * references. Buying spends "totalcash", marks the car owned and zeroes its price through
 * ResetPrices. Choosing an owned car stores its index in GameConstants and hands over to the
 * SceneSwitcher, while choosing a locked one opens the locked dialog.
 */
using System;

public class CarSelectionScript : UnityEngine.MonoBehaviour 
{
	/// <summary>
	/// Cars, CarSpecs, PriceArray and the three stat arrays are read in parallel by selectedIndex.
	/// Start writes the stat arrays for every index of PriceArray, so they need at least
	/// PriceArray's length.
	/// </summary>
	public UnityEngine.Transform[]		Cars;
	public UnityEngine.Transform[]	CarSpecs;
	public int[] PriceArray;
	public int[] enginePowerArray;
	public int[] speedArray;
	public int[] steerArray;
	private DialogButton NextCarButton;
	private DialogButton PreviousCarButton;
	private DialogButton SelectButton;
	private DialogButton BackButton;
	private DialogButton CarBuyButton;
	/// <summary>
	/// Index of the car on show, kept between 0 and Cars.Length - 1 because each arrow button is
	/// visible only while a step in its direction is possible.
	/// </summary>
	private int selectedIndex;
	private DialogButton unlockAllButton;
	private UnityEngine.TextMesh text_price;
	private UnityEngine.TextMesh text_totalCash;
	private UnityEngine.TextMesh text_enginepower;
	private UnityEngine.TextMesh text_enginespeed;
	private UnityEngine.TextMesh text_steer;
	private UnityEngine.GameObject LockedDialog;
	private UnityEngine.GameObject LockedDialogOkButton;
	private UnityEngine.Transform LockSprite;
	
	private SceneSwitcher sceneSwitcher;
	UnityEngine.GameObject ButtonSoundObject;
	
	/// <summary>
	/// Puts the view back on the first car whenever the object is enabled. On the first enable this
	/// runs before Start, while the buttons, sprite and labels are still null, so only the car and
	/// spec toggling happens. The guards also keep ResetPrices, which writes the labels, from
	/// running before Start has found them.
	/// </summary>
	private void OnEnable()
	{
		selectedIndex = 0;
		if ( Cars != null )
		{
			for (int i = 0; i < Cars.Length; i++ )
			{
				Cars[i].gameObject.SetActive(false);
				CarSpecs[i].gameObject.SetActive(false);
			}

			Cars[selectedIndex].gameObject.SetActive(true);
			CarSpecs[selectedIndex].gameObject.SetActive(true);
			
			if ( NextCarButton  )
			{
				NextCarButton.gameObject.SetActive(true);
				PreviousCarButton.gameObject.SetActive(false);
			}
			
			if ( LockSprite != null )
			{
				LockSprite.gameObject.SetActive(false);
			}
			
			if(unlockAllButton)
			{
				// The unlock-all button stays visible only while the last car is still locked, for
				// example key "car4" when there are five cars.
				unlockAllButton.gameObject.SetActive(UnityEngine.PlayerPrefs.GetInt("car" + (Cars.Length - 1), 0) == 0);
			}
			
			if( CarBuyButton )
			{
				CarBuyButton.gameObject.SetActive(false);
				// The labels follow the first car again.
				ResetPrices();
			}
		}
	}
	
	void Start () 
	{
		GoogleAnalyticsV4.getInstance().LogScreen("In Car Selection");

		// The first three cars are written as owned each time the screen starts, so they never
		// need buying.
		UnityEngine.PlayerPrefs.SetInt("car0", 1);
		UnityEngine.PlayerPrefs.SetInt("car1", 1);
		UnityEngine.PlayerPrefs.SetInt("car2", 1);
		
		
		UnityEngine.Debug.Log("Price Array Length = " + PriceArray.Length + "");
		for(int i = 0; i < PriceArray.Length; i++)
		{
			if(UnityEngine.PlayerPrefs.GetInt("car"+i) == 1)
			{
				UnityEngine.Debug.Log("Car " + i +" is Unlocked ");
			}
			else if(UnityEngine.PlayerPrefs.GetInt("car"+i) == 0)
			{
				UnityEngine.Debug.Log("Car " + i +" is Locked ");
			}
			
			// Stats are computed from the index rather than taken from the Inspector. For example,
			// car 3 gets power 1000 + 240 = 1240, steer 15 + 15 = 30 and speed 150 + 45 = 195.
			enginePowerArray[i] = 1000 + (i*80);
			steerArray[i] = 15 + (i*5);
			speedArray[i] = 150 + (i*15);
		}
		
		// Each GameObject.Find needs an object with exactly that name in the scene; if one is
		// missing, the chained GetComponent call throws.
		text_price = UnityEngine.GameObject.Find("text_price").GetComponent<UnityEngine.TextMesh>();
		text_totalCash = UnityEngine.GameObject.Find("text_totalcash").GetComponent<UnityEngine.TextMesh>();
		text_enginepower = UnityEngine.GameObject.Find("text_enginepower").GetComponent<UnityEngine.TextMesh>();
		text_enginespeed = UnityEngine.GameObject.Find("text_enginespeed").GetComponent<UnityEngine.TextMesh>();
		text_steer = UnityEngine.GameObject.Find("text_steer").GetComponent<UnityEngine.TextMesh>();

		text_totalCash.text = UnityEngine.PlayerPrefs.GetInt("totalcash", 0) + "";
		
		selectedIndex = 0;
		NextCarButton = UnityEngine.GameObject.Find("NextButton").GetComponent<DialogButton>();
		NextCarButton.TouchDown_Click_Event += NextCarButton_ClickListener;

		PreviousCarButton = UnityEngine.GameObject.Find("PrevButton").GetComponent<DialogButton>();
		PreviousCarButton.TouchDown_Click_Event += PreviousCarButton_ClickListener;

		SelectButton = UnityEngine.GameObject.Find("SelectButton").GetComponent<DialogButton>();
		SelectButton.TouchDown_Click_Event += SelectCarButton_ClickListener;

		BackButton = UnityEngine.GameObject.Find("BackButton").GetComponent<DialogButton>();
		BackButton.TouchDown_Click_Event += BackCarButton_ClickListener;
		sceneSwitcher = UnityEngine.GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
				
		CarBuyButton = UnityEngine.GameObject.Find("CarBuyButton").GetComponent<DialogButton>();
		CarBuyButton.TouchDown_Click_Event += CarBuyButtonClick;
		CarBuyButton.gameObject.SetActive(false);
		
		LockedDialog = UnityEngine.GameObject.Find("LockedDialog");
		LockedDialogOkButton = UnityEngine.GameObject.Find("LockedDialogOkButton");
		LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += LockedDialogOkButton_OnClick;
		LockedDialog.SetActive(false);
		
		
		ButtonSoundObject  = UnityEngine.GameObject.Find("ButtonSoundObject");

		// selectedIndex is 0 here, so the Previous arrow starts hidden.
		PreviousCarButton.gameObject.SetActive(selectedIndex > 0);
		
		for (int i = 0; i < Cars.Length; i++ ) {
			Cars[i].gameObject.SetActive(false);
		}
		Cars[selectedIndex].gameObject.SetActive(true);
			
		CarSpecs[selectedIndex].gameObject.SetActive(true);
		text_price.text = PriceArray[selectedIndex] + "";
		text_enginepower.text = enginePowerArray[selectedIndex] + "";
		text_enginespeed.text = speedArray[selectedIndex] + "";
		text_steer.text = steerArray[selectedIndex] + "";
		
		LockSprite = UnityEngine.GameObject.Find("LockSprite").transform;
		LockSprite.gameObject.SetActive(false);
		
		unlockAllButton =  UnityEngine.GameObject.Find("UnlockAllButton").GetComponent<DialogButton>();
		unlockAllButton.TouchDown_Click_Event += UnlockButtons_onClick;
		unlockAllButton.gameObject.SetActive(UnityEngine.PlayerPrefs.GetInt("car" + (Cars.Length - 1), 0) == 0);
		
		// Zeroes the prices of owned cars and refreshes the labels, so the first car's price reads
		// 0 when it is owned.
		ResetPrices();
	}
	
	
	/// <summary>
	/// Buys the car on show. With enough cash the price is deducted, the car is marked owned and
	/// becomes the selected car; otherwise the locked dialog opens. For example, 500 cash and a
	/// price of 300 leave 200.
	/// </summary>
	public void CarBuyButtonClick(UnityEngine.GameObject sender)
	{
		UnityEngine.Debug.Log("CarBuy Button Clicked ");
		ButtonSoundObject.audio.Play();
		int totalCash = UnityEngine.PlayerPrefs.GetInt("totalcash", 0);
		
		if(totalCash >= PriceArray[selectedIndex])
		{
			totalCash -= PriceArray[selectedIndex];

			UnityEngine.PlayerPrefs.SetInt("car" + selectedIndex, 1);
			GameConstants.selectedCarIndex = selectedIndex;
			CarBuyButton.gameObject.SetActive(false);
			LockSprite.gameObject.SetActive(false);
			
			UnityEngine.PlayerPrefs.SetInt("totalcash", totalCash);
			text_totalCash.text = UnityEngine.PlayerPrefs.GetInt("totalcash", 0)+"";
			ResetPrices();
		}
		else
		{
			ShowLockedDialog();
		}
		// Saves PlayerPrefs on both paths, including the one where nothing changed.
		UnityEngine.PlayerPrefs.Save();
	}
	
	public void UnlockButtons_onClick(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		GameConstants.lastLevelIndex = 1;

		UnityEngine.Application.LoadLevel("Store");
	}
	
	public void StoreSuccessfullPurchaseEventListener(string productId)
	{
	}
	
	/// <summary>
	/// The zeroing writes into PriceArray itself, so a bought car's price stays 0 for the life of
	/// this component. The four labels then show the values for selectedIndex.
	/// </summary>
	public void ResetPrices()
	{
		
		for(int i = 0; i < PriceArray.Length; i++)
		{
			if(UnityEngine.PlayerPrefs.GetInt("car"+i) == 1)
			{
				PriceArray[i] = 0;
			}
		}
		
		text_price.text = PriceArray[selectedIndex] + "";
		text_enginepower.text = enginePowerArray[selectedIndex] + "";
		text_enginespeed.text = speedArray[selectedIndex] + "";
		text_steer.text = steerArray[selectedIndex] + "";
	}

	/// <summary>
	/// Select and Back are switched off while the dialog shows, and LockedDialogOkButton_OnClick
	/// turns them back on.
	/// </summary>
	public void ShowLockedDialog()
	{
		LockedDialog.SetActive(true);
		SelectButton.SetActive(false);
		BackButton.SetActive(false);
	}
	public void LockedDialogOkButton_OnClick(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		LockedDialog.SetActive(false);
		SelectButton.SetActive(true);
		BackButton.SetActive(true);
	}

	/// <summary>
	/// Steps one car forward. The increment is skipped if the Next arrow is already hidden, and the
	/// arrow hides on reaching the last car: with four cars, index 2 becomes 3, and 3 &lt; 3 is
	/// false.
	/// </summary>
	public void NextCarButton_ClickListener(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
        Cars[selectedIndex].gameObject.SetActive(false);
		// The outgoing car and the incoming car both get a local height of 2.0, keeping their x
		// and z.
		Cars[selectedIndex].localPosition = new UnityEngine.Vector3(Cars[selectedIndex].localPosition.x, 2.0f, Cars[selectedIndex].localPosition.z);
        CarSpecs[selectedIndex].gameObject.SetActive(false);

		if(NextCarButton.gameObject.activeSelf) {
		selectedIndex++;
		}
		NextCarButton.gameObject.SetActive(selectedIndex < Cars.Length - 1);
		PreviousCarButton.gameObject.SetActive(true);
		
        CarSpecs[selectedIndex].gameObject.SetActive(true);
		
		// The lock sprite shows when the car's key is missing or 0, and the buy button follows the
		// sprite's state.
		LockSprite.gameObject.SetActive(UnityEngine.PlayerPrefs.GetInt("car" + selectedIndex, 0) == 0);
		CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);

		Cars[selectedIndex].localPosition = new UnityEngine.Vector3(Cars[selectedIndex].localPosition.x, 2.0f, Cars[selectedIndex].localPosition.z);
		Cars[selectedIndex].gameObject.SetActive(true);

		text_price.text = PriceArray[selectedIndex] + "";
		text_enginepower.text = enginePowerArray[selectedIndex] + "";
		text_enginespeed.text = speedArray[selectedIndex] + "";
		text_steer.text = steerArray[selectedIndex] + "";
	}

	/// <summary>
	/// Mirrors the forward step: the decrement happens only while the Previous arrow is visible,
	/// and that arrow hides once index 0 is reached. Unlike the forward step, this one does not
	/// reset the car's height.
	/// </summary>
	public void PreviousCarButton_ClickListener(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		CarSpecs[selectedIndex].gameObject.SetActive(false);
		Cars[selectedIndex].gameObject.SetActive(false);
		
		if(PreviousCarButton.gameObject.activeSelf) {
		selectedIndex--;
		}
		
		CarSpecs[selectedIndex].gameObject.SetActive(true);
		
		LockSprite.gameObject.SetActive(UnityEngine.PlayerPrefs.GetInt("car" + selectedIndex, 0) == 0);
		CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);

		NextCarButton.gameObject.SetActive(true);
		PreviousCarButton.gameObject.SetActive(selectedIndex > 0);
		Cars[selectedIndex].gameObject.SetActive(true);
		text_price.text = PriceArray[selectedIndex] + "";
		text_enginepower.text = enginePowerArray[selectedIndex] + "";
		text_enginespeed.text = speedArray[selectedIndex] + "";
		text_steer.text = steerArray[selectedIndex] + "";
    }

	public void SelectCarButton_ClickListener(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		// Only owned cars leave this screen, and the chosen index is stored in
		// GameConstants.selectedCarIndex for the scenes that follow.
		if(UnityEngine.PlayerPrefs.GetInt("car"+selectedIndex, 0) == 0)
		{
			ShowLockedDialog();
		}
		else
		{
			GameConstants.selectedCarIndex = selectedIndex;
			sceneSwitcher.LoadLevelSelectionScene(this.transform.gameObject);
		}
	}

	public void BackCarButton_ClickListener(UnityEngine.GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		sceneSwitcher.LoadMainMenuScene(sceneSwitcher.GetCarSelectionScene());
	}
}
