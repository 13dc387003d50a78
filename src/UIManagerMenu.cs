/*
 * Drives the menu scene's window flow. It shows and hides panels and dialogs set in the inspector,
 * and it records the active screen in GameInfo.CurrentWindow with one step of history in
 * GameInfo.PreviousWindow. Start picks the first screen from the stored window, initializing the
 * game on a first run, and then fills the fuel, credit and experience displays. Most Show methods
 * save the button state through ButtonHandler_inMenu, push the current window into PreviousWindow
 * and activate a panel; the matching Hide methods pop it back. FadeOut and FadeIn chain as
 * coroutines to swap screens behind a full-screen fader.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;

public class UIManagerMenu : MonoBehaviour 
{
	
	/// <summary>
	/// Cached singleton, filled lazily by the instance getter.
	/// </summary>
	private static UIManagerMenu _instance;
	
	/// <summary>
	///  Reference to the Instance of the UIManagerMenu class
	/// </summary>
	public static UIManagerMenu instance
	{
		// Searches the scene on first access and caches the result. While no UIManagerMenu exists
		// it stays null and is searched again on every access.
		get 
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<UIManagerMenu>();
			}
			
			return _instance;
		}
	}
	/// <summary>
	/// References to the maprenderer in the Unity inspector
	/// to edit the map 
	/// </summary>
	public MapSlider MapSlider;
	
	/// <summary>
	/// Found under EpisodePanel in Start, so it is null until Start has run.
	/// </summary>
	public Transform MapHolder {get;set;}
	
	/// <summary>
	/// References to the diffrent windows in the Unity inspector
	/// </summary>
	public GameObject Background,EpisodePanel,GaragePanel,CharacterPanel,
		TuningPanel,OptionsPanel,ShopPanel,MainMenuPanel,
		EventPanel,OutOfOrderMask,TopBar,BottomBar,TabContainer,LevelPanel,
		BossPanel, EndlessPanel, StatsPanel,FuelPanel,SigninPanel,RewardDialog,DailyChallengeDropDown;
	
	public GameObject NotificationDialog,StatsContainer,FuelContainer,
		OutOfCoinsDialog,BuyGemsDialog,ExitConfirmationDialog;
	
	public GameObject GarageButton,NextButton,PreviousButton,ExtraButton,Fader,LoadingMask,PurchaseFailedDialog;
	
	public bool FacebookFriendsReady { get; set; }
		
	public NotificationBox notificationBox;
	
	/// <summary>
	/// References to other UI Elements
	/// </summary>
	public TextMesh CreditsText,PremiumCreditsText,GooglePlayConnectButton;

	public Sprite GooglePlayConnect,GooglePlayDisconnect;
		
	public GameObject GooglePlayConnectButtonGO;
		/// <summary>
		/// Read at fixed positions by the code below: 0, 1, 3 and 8 for bottom-bar button icons,
		/// and 4 and 5 for unselected and selected tabs. Reordering the array in the inspector
		/// changes all of these.
		/// </summary>
		public Sprite[] ExtraIcons,UpgradeSprites,StarIcons,CheckpointIcons;


		//Events Panel
		public GameObject[] EventsContents;
	// Tabs
	private GameObject carTab,carTabContent, characterTab,characterTabContent,freakStuffTab,freakStuffTabContent;
	// Car Prefab
	private GameObject carPrefab;

	// Boss btn content
	private GameObject bossAvailableContainer, bossNotAvailableContainer;

	private Sprite mask;

	#region ---------------- UNITY GAME EVENTS -------------------- //
	
	/// <summary>
	/// UpdateStats runs after SetupUI so that the first-run initialization, when it happens, comes
	/// before player data is read.
	/// </summary>
	private void Start ()
	{
		MapHolder = EpisodePanel.transform.FindChild("Map Holder");
		SetupUI();
		UpdateStats();
	}
	
	
	/// <summary>
	/// Chooses the screen from GameInfo.CurrentWindow. Daily falls back to the episode selector and
	/// Game falls back to tuning, so coming back from the Game window reopens tuning.
	/// </summary>
	private void SetupUI()
	{
		switch (GameInfo.CurrentWindow) 
		{
		case Enums.Window.Start:
			// The frame cap and game initialization run only while PlayerProgression is not yet
			// initialized.
			if(!PlayerProgression.Initialized){
				BellariaUtils.SetFrameCap();
				BellariaUtils.InitGame();
			}
			LoadStartScreen();
			break;
		case Enums.Window.EpisodeSelector:
			LoadEpisodeSelector();
			break;
		case Enums.Window.Daily:
			LoadEpisodeSelector();
			break;
		case Enums.Window.Garage:
			LoadGarage();
			break;
		case Enums.Window.Tuning:
			LoadTuning();
			break;
		case Enums.Window.Game:
			LoadTuning();
			break;
		case Enums.Window.MainMenu:
			LoadMainMenu();
			break;
		default:
			// For any other window on a first run, the window is derived from the loaded scene
			// index: 0 gives Splash, 2 gives Start and 3 gives Game, and any other index leaves it
			// unchanged before initialization. LoadStartScreen then sets it to Start in every
			// case.
			if(!PlayerProgression.Initialized){
				switch (Application.loadedLevel)
				{
					case 0:
						GameInfo.CurrentWindow = Enums.Window.Splash;
						break;
					case 2:
						GameInfo.CurrentWindow = Enums.Window.Start;
						break;
					case 3:
						GameInfo.CurrentWindow = Enums.Window.Game;
						break;
				}		
				BellariaUtils.SetFrameCap();
				BellariaUtils.InitGame();
			}
			LoadStartScreen();
			break;
		}
	}
	
	#endregion
	
	#region ---------------- GENERAL LOAD UI -------------------- //
	
	/// <summary>
	/// When softReset is true, only the main menu panel is reactivated in this scene. When false,
	/// the menu is reloaded from scratch through PreloaderScene, with Menu stored as the next
	/// scene.
	/// </summary>
	public void LoadStartScreen(bool softReset=true)
	{
		GameInfo.CurrentWindow = Enums.Window.Start;
		
		if(softReset){
			MainMenuPanel.SetActive(true);
		}else{
			GameInfo.NextScene = Enums.Scene.Menu;
			Application.LoadLevel("PreloaderScene");
		}
	}
	
	public void LoadEpisodeSelector()
	{
		GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
		EpisodePanel.SetActive(true);
		
	}


	/// <summary>
	/// Acts only while the episode selector is current. The next challenge time is read from
	/// PlayerPrefs and compared with local time; when the stored text does not parse, TryParse
	/// leaves DateTime.MinValue, so the drop-down is shown.
	/// </summary>
	public void CheckIfDailyIsReady()
	{
		if (GameInfo.CurrentWindow == Enums.Window.EpisodeSelector)
		{
			DateTime nextDaily;
			DateTime.TryParse(PlayerPrefs.GetString("NextDailyChallenge"), out nextDaily);
	
			if (DateTime.Now.CompareTo(nextDaily) > 0){
				Debug.Log ("Daily open");
				this.DailyChallengeDropDown.SetActive(true);

			}
			else{
				Debug.Log ("DAily close");
				this.DailyChallengeDropDown.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Toggles the wave parameter on the garage button's animator; the child path must match the
	/// hierarchy, or FindChild returns null.
	/// </summary>
	private void StartAnimation()
	{
		GarageButton.transform.FindChild("parent/Garage Button").GetComponent<Animator>().SetBool("wave", true);
	}
	
	private void StopAnimation()
	{
		GarageButton.transform.FindChild("parent/Garage Button").GetComponent<Animator>().SetBool("wave", false);
	}
	
	public void HideEpisodeSelector()
	{
		EpisodePanel.SetActive(false);
		GarageButton.SetActive(false);
	}
	
	/// <summary>
	/// Remembers the vehicle on entry so that HideGarage can put it back.
	/// </summary>
	public void LoadGarage()
	{
		GaragePanel.SetActive(true);	
		
		if (!this.PreviousButton.activeSelf) this.PreviousButton.SetActive(true);
		if (this.ExtraButton.activeSelf) this.ExtraButton.SetActive(false);
		
		GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;
		
		// The previous button sits at x -5.2 in the garage and at x 2.5 in tuning, so each loader
		// sets its own position.
		this.BottomBar.transform.FindChild("Previous Button").localPosition = new Vector3(-5.2f, -0.9f, 0);
		
		GameObject nextText = BottomBar.transform.FindChild("Next Button").FindChild("Next Icon Sprite").gameObject;
		GameObject previousText = BottomBar.transform.FindChild("Previous Button").FindChild("Previous Icon Sprite").gameObject;
		
		TextMesh previousLabel = BottomBar.transform.FindChild("Previous Button").FindChild("Previous Text").GetComponent<TextMesh>();
		TextMesh nextLabel = BottomBar.transform.FindChild("Next Button").FindChild("Next Text").GetComponent<TextMesh>();
		
		if(nextText != null){
			nextText.GetComponent<SpriteRenderer>().sprite = ExtraIcons[3];
			previousText.GetComponent<SpriteRenderer>().sprite = ExtraIcons[8];
			nextLabel.text = Translatable.GetTranslation("Common.Next", false);
			previousLabel.text = Translatable.GetTranslation("Common.Previous", false);
		}
		RefreshUpgradeGraphics();
		// On return from Game or Daily, the curtain is toggled and the Car Deliverer object is
		// destroyed; LoadTuning and LoadMainMenu repeat the same check.
		if(GameInfo.PreviousWindow == Enums.Window.Game || GameInfo.PreviousWindow == Enums.Window.Daily)
		{
			CurtainPanel.instance.Toggle();
			Destroy(GameObject.Find("Car Deliverer"));
		}
		
		// PreviousWindow must take the old value before CurrentWindow is overwritten, or the
		// history would point at Garage itself.
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Garage;
	}
	
	/// <summary>
	/// Shows the tuning screen with its full bottom bar. It either moves the car already picked in
	/// the garage onto the tuning panel or, when the panel holds no car yet, builds one with
	/// SetCarPrefab. It finishes by caching the three tabs and their contents, which UpdateTabs
	/// reads.
	/// </summary>
	public void LoadTuning()
	{
		// The shop tutorial step opens here only while the tutorial is incomplete and its state is
		// Tuning.
		if(!PlayerProgression.ShopTutorialCompleted && GameInfo.TutorialShop == Enums.TutorialShopState.Tuning)
		{
			TutorialShopManager.instance.ShowTutorial();
		}	
		
		GameInfo.CurrentWindow = Enums.Window.Tuning;
		if(!TopBar.activeSelf) TopBar.SetActive(true);
		if(this.DailyChallengeDropDown.activeSelf) this.DailyChallengeDropDown.SetActive(false);
		if(!Background.activeSelf) Background.SetActive(true);
		if(!BottomBar.activeSelf) BottomBar.SetActive(true);
		if(!PreviousButton.activeSelf) PreviousButton.SetActive(true);
		if(!NextButton.activeSelf) NextButton.SetActive(true);
		if(!ExtraButton.activeSelf) ExtraButton.SetActive(true);
		if(GarageButton.activeSelf) GarageButton.SetActive(false);

		this.BottomBar.transform.FindChild("Previous Button").localPosition = new Vector3(2.5f, -0.9f, 0);
		
		GameObject nextText = BottomBar.transform.FindChild("Next Button").FindChild("Next Icon Sprite").gameObject;
		GameObject previousText = BottomBar.transform.FindChild("Previous Button").FindChild("Previous Icon Sprite").gameObject;
		
		TextMesh previousLabel = BottomBar.transform.FindChild("Previous Button").FindChild("Previous Text").GetComponent<TextMesh>();
		TextMesh nextLabel = BottomBar.transform.FindChild("Next Button").FindChild("Next Text").GetComponent<TextMesh>();
		
		if(nextText != null){
			nextText.GetComponent<SpriteRenderer>().sprite = ExtraIcons[1];
			previousText.GetComponent<SpriteRenderer>().sprite = ExtraIcons[0];
			nextLabel.text = Translatable.GetTranslation("Common.Next", false);
			previousLabel.text = Translatable.GetTranslation("Common.Previous", false);
		}
		
		TuningPanel.SetActive(true);
		
		// On arrival from the garage, the car is reparented to the tuning panel and its old parent
		// is kept in GarageSlot. Reposition runs before the car is moved, so the Item anchor is
		// read at its updated position.
		if(GameInfo.CarPrefab != null && GameInfo.PreviousWindow == Enums.Window.Garage)
		{
			GameInfo.GarageSlot = GameInfo.CarPrefab.transform.parent.gameObject;
			GameInfo.CarPrefab.transform.parent = TuningPanel.transform;
            GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().SetUpgrades(true);
			TuningPanel.transform.FindChild("Item").GetComponent<RepositionGUI>().Reposition();
			GameInfo.CarPrefab.transform.position = TuningPanel.transform.FindChild("Item").position;
			TuningPanel.GetComponent<TuningPanel>().SetCharacter(GameInfo.CarPrefab.transform.FindChild("Dude Point"));
		}
		else if(TuningPanel.GetComponentInChildren<UpgradeGraphics>() == null)
		{
			// Any other arrival with no UpgradeGraphics under the panel needs a car built. When a
			// repeated load finds one already there, both branches are skipped and the car stays
			// as it is.
			Debug.Log(GameInfo.PreviousWindow);
			if(GameInfo.PreviousWindow == Enums.Window.Game || GameInfo.PreviousWindow == Enums.Window.Daily)
			{
				CurtainPanel.instance.Toggle();
				Destroy(GameObject.Find("Car Deliverer"));
			}
			SetCarPrefab();
			TuningPanel.GetComponent<TuningPanel>().SetCharacter(GameInfo.CarPrefab.transform.FindChild("Dude Point"));
		}
		
		// These references are set only here, so UpdateTabs and ChangeTab depend on LoadTuning
		// having run at least once.
		carTab = TabContainer.transform.FindChild("Tab 1").gameObject;
		characterTab = TabContainer.transform.FindChild("Tab 2").gameObject;
		freakStuffTab = TabContainer.transform.FindChild("Tab 3").gameObject;
		
		carTabContent = TabContainer.transform.FindChild("Tab 1 Content").gameObject;
		characterTabContent = TabContainer.transform.FindChild("Tab 2 Content").gameObject;
		freakStuffTabContent = TabContainer.transform.FindChild("Tab 3 Content").gameObject;
		
		UpdateTabs();
	}
	
	/// <summary>
	/// GaragePanel is activated for the search because GetComponentsInChildren skips inactive
	/// objects by default, and it is deactivated again at the end. Each kit whose CarCode equals
	/// the current vehicle ID is refreshed and moved to the tuning panel; if several match, the
	/// last one is kept as GameInfo.CarPrefab.
	/// </summary>
	public void SetCarPrefab()
	{
		GaragePanel.SetActive(true);
		foreach(UpgradeGraphics kit in GaragePanel.GetComponentsInChildren<UpgradeGraphics>())
		{
			if(kit.CarCode == GameInfo.CurrentVehicle.GetID())
			{
				kit.UpdateParts(GameInfo.CurrentVehicle);
				GameInfo.CarPrefab = kit.gameObject;
				GameInfo.GarageSlot = GameInfo.CarPrefab.transform.parent.gameObject;
				GameInfo.CarPrefab.transform.parent = TuningPanel.transform;
				GameInfo.CarPrefab.transform.position = TuningPanel.transform.FindChild("Item").position;
			}
		}
		// Upgrades are shown on this car only when boost is enabled.
		if(GameInfo.BoostEnabled) {
			GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().SetUpgrades(true);
		}
		GaragePanel.SetActive(false);
	}
	
	/// <summary>
	/// Sets CurrentWindow to the target at once, then raises the fader alpha by Time.deltaTime each
	/// frame until it exceeds 1, which takes about one second of game time (roughly 61 frames at 60
	/// fps). Only MainMenu, Tuning and EpisodeSelector are hidden, and FadeIn starts as a new
	/// coroutine after the hide.
	/// </summary>
	public IEnumerator FadeOut(Enums.Window WindowFadeOut, Enums.Window WindowFadeIn){

		GameInfo.CurrentWindow = WindowFadeIn;
		
		float alpha = 0;
		Fader.SetActive(true);
		while(alpha <= 1){
			Fader.GetComponent<SpriteRenderer>().color = new Color(1,1,1, alpha);
			alpha += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		
		switch (WindowFadeOut) {
		case Enums.Window.MainMenu:
			HideMainMenu();
			break;
		case Enums.Window.Tuning:
			HideTuning();
			break;
		case Enums.Window.EpisodeSelector:
			HideEpisodeSelector();
			break;
		}
		
		StartCoroutine(FadeIn(WindowFadeIn));
		
	}
	
	/// <summary>
	/// Loads the target window while the screen is still covered, then lowers alpha past 0, hides
	/// the fader and re-enables the back button through MenuEvents. A window outside the three
	/// handled cases only fades.
	/// </summary>
	public IEnumerator FadeIn(Enums.Window window){
	
		switch (window) {
		case Enums.Window.MainMenu:
			LoadMainMenu();
			break;
		case Enums.Window.Tuning:
			LoadTuning();
			break;
		case Enums.Window.EpisodeSelector:
			LoadEpisodeSelector();
			break;
		}
	
		float alpha = 1;
		Fader.SetActive(true);
		while(alpha >= 0){
			Fader.GetComponent<SpriteRenderer>().color = new Color(1,1,1, alpha);
			alpha -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		
		Fader.SetActive(false);
		MenuEvents.instance.BackButtonDisabled = false;

	}
	
	/// <summary>
	/// Hide methods for screens record themselves as PreviousWindow, while the dialog Hide methods
	/// further down restore CurrentWindow from PreviousWindow.
	/// </summary>
	public void HideTuning()
	{
		TuningPanel.SetActive(false);
		GameInfo.PreviousWindow = Enums.Window.Tuning;
	}
	
	public void HideGarage()
	{
		GaragePanel.SetActive(false);
		// Restores the vehicle remembered by LoadGarage.
		GameInfo.CurrentVehicle = GameInfo.PreviousVehicle;
		GameInfo.PreviousWindow = Enums.Window.Garage;
	}
	
	public void HideCharacters()
	{
		CharacterPanel.SetActive(false);
		// Puts back the character stored in GameInfo.previousCharacter.
		GameInfo.CurrentCharacter = GameInfo.previousCharacter;
		GameInfo.PreviousWindow = Enums.Window.Characters;
	}
	
	public void ShowCharacters()
	{
		// The character and sign-in screens hide Next and keep Previous, relabelled with the
		// translated Common.Previous text.
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Characters;
		CharacterPanel.SetActive(true);
		if(NextButton.activeSelf) NextButton.SetActive(false);
		if(!PreviousButton.activeSelf) PreviousButton.SetActive(true);
		BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("Common.Previous", false);
	}

	public void HideSigninPanel()
	{
		SigninPanel.SetActive(false);
		GameInfo.PreviousWindow = Enums.Window.Signin;
	}
	
	public void ShowSigninPanel()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Signin;
		SigninPanel.SetActive(true);
		if(NextButton.activeSelf) NextButton.SetActive(false);
		if(!PreviousButton.activeSelf) PreviousButton.SetActive(true);
		BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("Common.Previous", false);
	}
	
	/// <summary>
	/// Only one history step is kept. Opening options from a dialog overwrites PreviousWindow, and
	/// HideOptions then returns to that dialog's window.
	/// </summary>
	public void ShowOptions()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Options;
		
		if (ShopPanel.activeSelf) 
			ShopPanel.SetActive(false);
		OptionsPanel.SetActive(true);
		
		// Each Disabled overlay is hidden when its sound type is on; when the sound is off, the
		// overlay is left as it was.
		if(GameInfo.SFXEnabled)
		{
			GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(GameInfo.MusicEnabled)
		{
			GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	
	public void HideOptions()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		OptionsPanel.SetActive(false);
	}
	
	/// <summary>
	/// The gem offer is configured only when a GemDialog exists under the dialog, and the three
	/// values are passed through unchanged.
	/// </summary>
	public void ShowOutOfCoinsDialog(int missingCoins, int gemPrice, int price)
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.UseGems;
		
		OutOfCoinsDialog.SetActive(true);
		
		GemDialog gemDialog = OutOfCoinsDialog.GetComponentInChildren<GemDialog>();
		if(gemDialog != null) {
			gemDialog.Setup(missingCoins, gemPrice, price);
		}
	}
	
	public void HideOutOfCoinsDialog()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		OutOfCoinsDialog.SetActive(false);
		
	}
	
	/// <summary>
	/// Does not touch PreviousWindow, so hiding returns past the dialog that opened it. Trace: from
	/// Tuning, ShowOutOfCoinsDialog gives Previous Tuning and Current UseGems;
	/// ShowBuyGemConfirmation then gives Current BuyGems; HideBuyGemConfirmation then gives Current
	/// Tuning.
	/// </summary>
	public void ShowBuyGemConfirmation()
	{
		GameInfo.CurrentWindow = Enums.Window.BuyGems;
		BuyGemsDialog.SetActive(true);
	}
	
	public void HideBuyGemConfirmation()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		BuyGemsDialog.SetActive(false);
	}
	
	public void ShowExitConfirmationDialog()
	{
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.QuitConfirmation;
		ExitConfirmationDialog.SetActive(true);
	}
	
	public void HideExitConfirmationDialog()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		ExitConfirmationDialog.SetActive(false);
		
	}
	
	/// <summary>
	/// First closes the options and endless panels, then at most one of the character, gem, level
	/// or boss panels, checked in that order. Button info is saved only when none of those four was
	/// open. PreviousWindow comes from the argument, so HideShop returns to the window the caller
	/// names.
	/// </summary>
	public void ShowShop(Enums.Window previousWindow)
	{
		if(OptionsPanel.activeSelf) OptionsPanel.SetActive(false);
		if(EndlessPanel.activeSelf) EndlessPanel.SetActive(false);

		// From the character screen, the character choice is reverted and the main menu is rebuilt
		// behind the shop; the window changes LoadMainMenu makes are overwritten just below.
		if(CharacterPanel.activeSelf) {
			HideCharacters();
			LoadMainMenu();
		}
		else if(BuyGemsDialog.activeSelf) {
			BuyGemsDialog.SetActive(false);
		}
		else if(LevelPanel.activeSelf) {
			LevelPanel.SetActive(false);
		}
		else if(BossPanel.activeSelf) {
			BossPanel.SetActive(false);
		}
		else
		{
			ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		}
		
		GameInfo.PreviousWindow = previousWindow;
		GameInfo.CurrentWindow = Enums.Window.Shop;
		
		// FrontMostHack components under the Shop Button are switched on while the shop is open
		// and switched off again in HideShop.
		foreach (FrontMostHack fm in GameObject.Find("Shop Button").GetComponentsInChildren<FrontMostHack>())
		{
			fm.Set(true);
		}
		
		ShopPanel.SetActive(true);
	}

	/// <summary>
	/// The level, endless and boss previews and the stats, fuel and event windows follow the same
	/// push pattern, and each matching Hide pops it.
	/// </summary>
	public void ShowLevelPreview()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.LevelPreview;
		
		LevelPanel.SetActive(true);
	}
	
	public void ShowEndlessPreview()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.EndlessPreview;
		
		EndlessPanel.SetActive (true);
	}
	
	public void ShowBossPreview()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.BossPreview;
		
		BossPanel.SetActive(true);
	}
	
	public void HideBossPreview()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		BossPanel.SetActive(false);
	}
	
	public void HideLevelPreview()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		LevelPanel.SetActive(false);
	}
	
	public void HideEndlessPreview()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		EndlessPanel.SetActive (false);
	}
	
	public void HideShop()
	{
		foreach (FrontMostHack fm in GameObject.Find("Shop Button").GetComponentsInChildren<FrontMostHack> ())
		{
			fm.Set(false);
		}
		
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		ShopPanel.SetActive(false);
	}
	
	/// <summary>
	/// Redraws the currency texts, the fuel gauge when fuel is limited, and the current character's
	/// level and experience bar, then refreshes each active ShopItem.
	/// </summary>
	public void UpdateStats()
	{
		if(!PlayerProgression.UnlimitedFuel)
		{
			FuelContainer.transform.FindChild("Fuel Text").GetComponent<TextMesh>().text = BellariaUtils.GetFuelText();
			// The notification on the fuel icon runs only while the tank is empty.
			if(PlayerProgression.Fuel <= 0){
			    FuelContainer.transform.FindChild ("Fuel Icon").GetComponent<FuelNotification>().enabled = true;
			} else {
				FuelContainer.transform.FindChild ("Fuel Icon").GetComponent<FuelNotification>().enabled = false;
			}
			Transform progressBar = FuelContainer.transform.FindChild("Fuel Progress Bar");
			// The bar width is the fuel fraction mapped onto 0 to 0.68, with Mathf.Lerp clamping
			// the fraction to 0..1. For example, 3 of 5 fuel gives 0.6 and an x scale of 0.408.
			progressBar.localScale = new Vector3(Mathf.Lerp(0f, 0.68f, ((float)PlayerProgression.Fuel / (float)PlayerProgression.MaxFuel)), progressBar.localScale.y, progressBar.localScale.z);
		}
		
		CreditsText.text = PlayerProgression.Credits.ToString();
		PremiumCreditsText.text = PlayerProgression.PremiumCredits.ToString();
		
		Transform expBar = StatsContainer.transform.FindChild("Progress Bar");
		
		NorriTra.Character currentChar = GameInfo.CurrentCharacter;
		// ExpForUpgrade is indexed by level minus one, so level 1 reads entry 0. For example, 50
		// of 200 exp gives 0.25 and an x scale of 0.09 out of 0.36.
		expBar.localScale = new Vector3(Mathf.Lerp(0f, 0.36f, ((float)currentChar.CurrentExp / (float)currentChar.ExpForUpgrade[currentChar.CurrentLevel - 1])), expBar.localScale.y, expBar.localScale.z);
		StatsContainer.transform.FindChild("Level Text").GetComponent<TextMesh>().text = currentChar.CurrentLevel.ToString();

		foreach(ShopItem si in FindObjectsOfType<ShopItem>())
		{
			si.Refresh();
		}
		
	}
	
	/// <summary>
	/// Stores the choice in GameInfo, so later UpdateTabs calls, including those from LoadTuning,
	/// restore it.
	/// </summary>
	public void ChangeTab(Enums.Tab tab)
	{
		GameInfo.CurrentTab = tab;
		UpdateTabs();
	}
	
	public void ShowStatsWindow()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Stats;
		StatsPanel.SetActive(true);
	}
	
	public void ShowFuelWindow()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Fuel;
		FuelPanel.SetActive(true);
	}
	
	public void HideFuelWindow()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		FuelPanel.SetActive(false);
	}
	
	public void HideStatsWindow()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		StatsPanel.SetActive(false);
	}
	
	public void UpdateProgression()
	{
		
	}
	
	/// <summary>
	/// Both tab switches act on the first active StatsDialog found in the scene.
	/// </summary>
	public void ShowAchievementsTab()
	{
		FindObjectOfType<StatsDialog>().SwitchTab(Enums.StatsTab.Achievements);
	}
	
	public void ShowStatsTab()
	{
		FindObjectOfType<StatsDialog>().SwitchTab(Enums.StatsTab.Stats);
	}
	
	/// <summary>
	/// The text key is set before activation, so the mask shows the requested message;
	/// Facebook.Processing applies when no key is given.
	/// </summary>
	public void SetLoadingMask(bool value, string messageKey = "Facebook.Processing")
	{
		LoadingMask.transform.FindChild("Text").GetComponent<Translatable>().Key = messageKey;
		LoadingMask.SetActive(value);
	}
	
	/// <summary>
	/// Same as the overload above, but it also sets the MenuLoadingMask timeout after activation.
	/// </summary>
	public void SetLoadingMask(bool value, float timeout, string messageKey = "Facebook.Processing")
	{
		LoadingMask.transform.FindChild("Text").GetComponent<Translatable>().Key = messageKey;
		LoadingMask.SetActive(value);
		LoadingMask.GetComponent<MenuLoadingMask>().Timeout = timeout;
		
	}
	
	/// <summary>
	/// The selected tab moves to z -1 while the others sit at 0.1. Its content is the only one
	/// active, and it takes ExtraIcons[5] while the others take ExtraIcons[4]. The RedPoint marker
	/// on the third tab is shown while another known tab is selected and hidden while the third is
	/// selected.
	/// </summary>
	private void UpdateTabs()
	{
		float zAxis = -1;
		float offSet = 0.1f;
		
		switch(GameInfo.CurrentTab)
		{
			
		case Enums.Tab.Car:
			carTab.transform.localPosition = new Vector3(carTab.transform.localPosition.x, carTab.transform.localPosition.y, zAxis);
			characterTab.transform.localPosition = new Vector3(characterTab.transform.localPosition.x, characterTab.transform.localPosition.y, offSet);
			freakStuffTab.transform.localPosition = new Vector3(freakStuffTab.transform.localPosition.x, freakStuffTab.transform.localPosition.y,offSet);
			
			carTabContent.SetActive(true);
			characterTabContent.SetActive(false);
			freakStuffTabContent.SetActive(false);

			carTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[5];
			characterTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			freakStuffTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			freakStuffTab.transform.FindChild("RedPoint").gameObject.SetActive(true);
			break;
			
		case Enums.Tab.Character:
			carTab.transform.localPosition = new Vector3(carTab.transform.localPosition.x, carTab.transform.localPosition.y, offSet);
			characterTab.transform.localPosition = new Vector3(characterTab.transform.localPosition.x, characterTab.transform.localPosition.y, zAxis);
			freakStuffTab.transform.localPosition = new Vector3(freakStuffTab.transform.localPosition.x, freakStuffTab.transform.localPosition.y, offSet);
			
			carTabContent.SetActive(false);
			characterTabContent.SetActive(true);
			freakStuffTabContent.SetActive(false);

			carTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			characterTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[5];
			freakStuffTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];	
			freakStuffTab.transform.FindChild("RedPoint").gameObject.SetActive(true);
			break;
			
		case Enums.Tab.FreakStuff:
			carTab.transform.localPosition = new Vector3(carTab.transform.localPosition.x, carTab.transform.localPosition.y, offSet);
			characterTab.transform.localPosition = new Vector3(characterTab.transform.localPosition.x, characterTab.transform.localPosition.y, offSet);
			freakStuffTab.transform.localPosition = new Vector3(freakStuffTab.transform.localPosition.x, freakStuffTab.transform.localPosition.y, zAxis);
			
			carTabContent.SetActive(false);
			characterTabContent.SetActive(false);
			freakStuffTabContent.SetActive(true);

			carTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			characterTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			freakStuffTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[5];	
			freakStuffTab.transform.FindChild("RedPoint").gameObject.SetActive(false);
			
			break;
				
		// An unrecognized tab falls back to the car layout but leaves the RedPoint as it was.
		default:
			carTab.transform.localPosition = new Vector3(carTab.transform.localPosition.x, carTab.transform.localPosition.y, zAxis);
			characterTab.transform.localPosition = new Vector3(characterTab.transform.localPosition.x, characterTab.transform.localPosition.y, offSet);
			freakStuffTab.transform.localPosition = new Vector3(freakStuffTab.transform.localPosition.x, freakStuffTab.transform.localPosition.y,offSet);
			
			carTabContent.SetActive(true);
			characterTabContent.SetActive(false);
			freakStuffTabContent.SetActive(false);

			carTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[5];
			characterTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
			freakStuffTab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];		
			break;

		}
	
	}
	
	private void ShowNotification()
	{

	}
	
	#endregion

	#region ALERT

	private void OnApplicationFocus(bool focusStatus){
	}
	#endregion

	/// <summary>
	/// Deactivates the given dialog and then destroys it, so the same object cannot be shown again.
	/// </summary>
	public void HideShareWindow(GameObject dialog){
		dialog.SetActive(false);
		GameObject.Destroy(dialog);
	}
	
	public void HideEventWindow()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		EventPanel.SetActive(false);
		
	}
	
	public void ShowEventWindow()
	{
		ButtonHandler_inMenu.Instance.SaveCurrentButtonInfo();
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Events;
		EventPanel.SetActive(true);
	}

	/// <summary>
	/// The number after tab_ is one-based: tab_3 parses to 3 and selects EventsContents[2]. All
	/// contents are deactivated first, so only the chosen one stays visible.
	/// </summary>
	public void ShowEventContent(string Tab_name){
		int _index; 
		Int32.TryParse(Tab_name.Replace ("tab_", string.Empty), out _index);

		foreach (GameObject go in this.EventsContents) {
			go.SetActive(false);
		}

		this.EventsContents [_index - 1].SetActive (true);

		SetEventContent (_index - 1);

	}

	/// <summary>
	/// A bought event swaps its buy text for the bought text and has its BoxCollider2D disabled,
	/// removing it from 2D physics hits. An unbought event is left unchanged.
	/// </summary>
	public void SetEventContent (int _index){
		if(PlayerProgression.EventsBought[_index]){
			this.EventsContents[_index].transform.FindChild("text_buy").gameObject.SetActive(false);
			this.EventsContents[_index].transform.FindChild("text_bought").gameObject.SetActive(true);
			this.EventsContents[_index].GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	public void HideMainMenu(){
		GameInfo.PreviousWindow = Enums.Window.MainMenu;
		MainMenuPanel.SetActive(false);
	}

	/// <summary>
	/// Rebuilds the main menu. It restores the bottom-bar layout, syncs the events button
	/// animation, shows only the current car and character, refreshes upgrades, and may then open
	/// the sign-in screen or the starter pack.
	/// </summary>
	public void LoadMainMenu()
	{
		MainMenuPanel.SetActive(true);
		if(!BottomBar.activeSelf) BottomBar.SetActive(true);
		if(PreviousButton.activeSelf) PreviousButton.SetActive(false);
		if(!NextButton.activeSelf) NextButton.SetActive(true);
		if(ExtraButton.activeSelf) ExtraButton.SetActive(false);
		if(!Background.activeSelf) Background.SetActive(true);
		
		BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<Translatable>().SetText("Common.Previous", string.Empty, false);
		BottomBar.transform.FindChild("Next Button/Next Text").GetComponent<Translatable>().SetText("UI.ContinueToMap", string.Empty, false);
		BottomBar.transform.FindChild("Next Button/Next Icon Sprite").GetComponent<SpriteRenderer>().sprite = ExtraIcons[1];
		
		// The events button starts the given state hash at the normalized time of layer 0 on the
		// background animator, which keeps the two animations in step.
		AnimatorStateInfo animInfo = Background.transform.FindChild("Jean Todt/Base").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		MainMenuPanel.transform.FindChild("Events_BUTTON/Events_BUTTON/Events_button").GetComponent<Animator>().Play(-544414380, 0, animInfo.normalizedTime);

		if(GameInfo.PreviousWindow == Enums.Window.Game || GameInfo.PreviousWindow == Enums.Window.Daily)
		{
			CurtainPanel.instance.Toggle();
			Destroy(GameObject.Find("Car Deliverer"));
		}
		
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.MainMenu;

		// Each child of Car Holder needs a CarItem. The one whose vehicle ID matches the current
		// vehicle is shown at Car_position, and all others are hidden.
		foreach(Transform _obj in MainMenuPanel.transform.FindChild("Car Holder")){
			CarItem car = _obj.GetComponent<CarItem>();
			if(GameInfo.CurrentVehicle.GetID() == car.Vehicle.GetID()) {
				car.gameObject.SetActive(true);
				car.transform.position = MainMenuPanel.transform.FindChild("Car_position").position;
			}else {
				car.gameObject.SetActive(false);
			}
		}

		// Character model
		for(int i=0; i < MainMenuPanel.transform.FindChild("Character Holder").childCount; i++){
			// Characters are matched by position, so child index i must equal the integer value of
			// the current character's ID.
			GameObject _obj = MainMenuPanel.transform.FindChild("Character Holder").GetChild(i).gameObject;
			if(i == (int)GameInfo.CurrentCharacter.ID) {
				_obj.transform.position = MainMenuPanel.transform.FindChild("character_position").position;
				_obj.SetActive(true);
			}else {
				_obj.SetActive(false);
			}
		}
		
		RefreshUpgradeGraphics();
		
		// Opens only when SigninPanel reports CanSignin. ShowSignin is cleared first, so the panel
		// appears once each time the flag is set.
		if(this.SigninPanel.GetComponent<SigninPanel>().CanSignin() && GameInfo.ShowSignin) {
			
			GameInfo.ShowSignin = false;
			ShowSigninPanel();
		} 
		
		// The starter pack is granted and shown once, on the first load of the main menu after the
		// tutorial.
		if(GameInfo.NaivePack) {
			GameInfo.NaivePack = false;
			// Each reward is granted through the sign-in panel before the dialog lists them. If
			// the sign-in screen opened just above, ShowRewardDialog records Signin as the
			// previous window.
			foreach(SignReward reward in GameInfo.NaivePackRewards)
				this.SigninPanel.GetComponent<SigninPanel>().GetSigninReward(reward);
			StatsCounter_Menu.instance.AddCharacterCount();
			ShowRewardDialog(GameInfo.NaivePackRewards);
		}
	}
	
	/// <summary>
	/// Only active UpgradeGraphics are found. Each kit's CarCode, cast to int, indexes
	/// PlayerProgression.Vehicles for the parts to draw.
	/// </summary>
	private void RefreshUpgradeGraphics() {
		foreach (UpgradeGraphics kit in FindObjectsOfType<UpgradeGraphics>()) {
			kit.UpdateParts(PlayerProgression.Vehicles[(int) kit.CarCode]);	
		}
	} 
	
	public void ShowNewAchievement()
	{
		notificationBox.ShowNotification(Translatable.GetTranslation("UI.Achievement", false), Translatable.GetTranslation("UI.AchievementUnlocked", false));
	}
	
	/// <summary>
	/// Waits the given time in scaled game time, then swaps the loading mask for the failure dialog
	/// and refreshes the menu buttons for the new window.
	/// </summary>
	private IEnumerator ShowPurchaseFailedDialogIn(float time) {
		yield return new WaitForSeconds(time);
		SetLoadingMask(false);
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.IapFail;
		PurchaseFailedDialog.SetActive(true);
		ButtonHandler_inMenu.Instance.RefreshButtons();
	}
	
	public void ShowPurchaseFailedDialog() {
		// Each call starts its own half-second delay coroutine.
		StartCoroutine(ShowPurchaseFailedDialogIn(0.5f));
	}
	
	public void HidePurchaseFailedDialog() {
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		PurchaseFailedDialog.SetActive(false);
	}
	
	/// <summary>
	/// The dialog is filled before activation, and HideRewardDialog pops back to the window that
	/// was current here.
	/// </summary>
	public void ShowRewardDialog(List<SignReward> rewards) {
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Reward;
		RewardDialog.GetComponent<RewardDialog>().Setup(rewards);
		RewardDialog.SetActive(true);
		ButtonHandler_inMenu.Instance.RefreshButtons();
	}
	
	public void HideRewardDialog() {
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		RewardDialog.SetActive(false);
	}
}
