using UnityEngine;
using NorriTra;
using System.Linq;
using System;
using SmartLocalization;

/// <summary>
/// <para>This class acts as the link between user interaction on the screen with the backend logic and behaviour
/// of each component. It handles all the button clicks and delegates the appropriate action. No logic is performed
/// here except for delegating the proper function to be performed.</para>
/// <para>
/// If an action requires a UI element to be disabled (e.g., disable back button while loading a new scene), the 
/// functions that performs the disabling will always be found here. The exception to this is for items that are 
/// disabled by their parent (e.g., a dialog will disable all the buttons in a background panel that should not
/// be interacted with).
/// </para>
/// </summary>
/// <remarks>
/// It it advised that any additional buttons/actions should be placed in the region least likely to be occupied/changed.
/// </remarks>
public class MenuEvents : MonoBehaviour 
{
	private static MenuEvents _instance;
	public Camera MainCamera;															// Used for touch detection
	public static Vector3 MouseWP;														// Touch point in world coordinates
	public static Vector3 OldMouseWP;													// Release point in world coordinates

	private Collider2D onPressCollider;
	private Collider2D onReleaseCollider;
	private GameObject _pressedButton;
	
	public static MenuEvents instance 
	{ 
		get
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType<MenuEvents>();
			}
			
			return _instance;
		}
	}
	
	/// <summary>
	/// True if the player is still swiping left/right/up/down/etc, 
	/// false if the player has ended touch.
	/// </summary>
	public static bool IsDragging {get; set;}
	public static bool IsScrolling {get;set;}
	public static bool IsVerticalScrolling {get;set;}
	public static bool IsHorizontalScrolling {get;set;}
	
	/// <summary>
	/// Disables the back button when true.
	/// </summary>
	public bool BackButtonDisabled { get; set; }
		
	/// <summary>
	/// Gets the current button the player has pressed, or null if there's none.
	/// </summary>
	/// <value>
	/// The pressed button if there's any, null if there's none.
	/// </value>
	public GameObject PressedButton 
	{
		get
		{
			return _pressedButton;
		}
		set
		{
			_pressedButton = value;
		}
	}

	void Start () 
	{
		// Polls the fuel timer twice a second for as long as this component is enabled.
		InvokeRepeating ("TimedEvents", 0.5f, 0.5f);
	}

	#region Back Function
	/// <summary>
	/// Goes back to previous window.
	/// </summary>
	/// <remarks>
	/// <para>This handles of going back to the previous window (From general windows to the main menu). This also handles leaving
	/// the application from the main menu or closing the start screen.</para>
	/// <para>WARNING: If adding more windows, please put the region for the window specified. If a region does not exist for the
	/// window to be added, please create one. Thank you.</para>
	/// </remarks>
	public void Back()
	{
		// While disabled, every back action is ignored, including exit. Scene loads and fades set
		// this to true.
		if (!BackButtonDisabled)
		{
			switch (GameInfo.CurrentWindow)
			{
				case Enums.Window.EpisodeSelector:
					OnBackToMainMenuButtonClick();
					break;

				case Enums.Window.Start:
					VkSDK.Instance.Exit(new VkSDK.SdkCommonEvent(SDK_Exit_Event));
					break;

				case Enums.Window.Garage:
				case Enums.Window.Characters:
					OnPreviousButtonClick();
					break;

				case Enums.Window.MainMenu:
					// The SDK's exit flow replaces the in-game confirmation when the SDK asks to
					// handle exit itself.
					if (VkSDK.Instance.useSdkExit)
					{
						VkSDK.Instance.Exit(new VkSDK.SdkCommonEvent(SDK_Exit_Event));
					}
					else
					{
						UIManagerMenu.instance.ShowExitConfirmationDialog();
					}
					break;

				case Enums.Window.Events:
					UIManagerMenu.instance.HideEventWindow();
					break;

				case Enums.Window.Tuning:
					// Back does nothing in tuning until the shop tutorial has been completed.
					if (!PlayerProgression.ShopTutorialCompleted)
					{
						return;
					}

					OnPreviousButtonClick();
					break;

				case Enums.Window.Shop:
					UIManagerMenu.instance.HideShop();
					break;
				case Enums.Window.Options:
					UIManagerMenu.instance.HideOptions();
					break;
				case Enums.Window.Fuel:
					UIManagerMenu.instance.HideFuelWindow();
					break;
				case Enums.Window.LevelPreview:
					UIManagerMenu.instance.HideLevelPreview();
					break;
				case Enums.Window.Stats:
					UIManagerMenu.instance.HideStatsWindow();
					break;
				case Enums.Window.UseGems:
					UIManagerMenu.instance.HideOutOfCoinsDialog();
					break;
				case Enums.Window.BuyGems:
					UIManagerMenu.instance.HideBuyGemConfirmation();
					break;
				case Enums.Window.BossPreview:
					UIManagerMenu.instance.HideBossPreview();
					break;
				case Enums.Window.EndlessPreview:
					UIManagerMenu.instance.HideEndlessPreview();
					break;
				case Enums.Window.QuitConfirmation:
					UIManagerMenu.instance.HideExitConfirmationDialog();
					break;
				case Enums.Window.Signin:
					UIManagerMenu.instance.HideSigninPanel();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.IapFail:
					UIManagerMenu.instance.HidePurchaseFailedDialog();
					break;
			}
			
		}
	}
	#endregion

	#region Play Sound Function
	/// <summary>
	/// Plays the click sound.
	/// </summary>
	/// <remarks>
	/// Aside from getting the MenuSoundManager components, this handles the different sound effects that the application does. Default is the generic
	/// click sound. 
	/// </remarks>
	public void PlayClickSound(Enums.UISounds sound = Enums.UISounds.Default)
	{
		switch (sound)
		{
			case Enums.UISounds.Default:
				MenuSoundManager.instance.PlayClick();
				break;
			
			case Enums.UISounds.Curtain:
				MenuSoundManager.instance.PlayCurtain();
				break;

			case Enums.UISounds.Tab:
				MenuSoundManager.instance.PlayTab();
				break;

			case Enums.UISounds.CashRegister:
				MenuSoundManager.instance.PlayCashRegister();
				break;

			case Enums.UISounds.UpgradeSound:
				MenuSoundManager.instance.PlayUpgradeEffect();
				break;

			case Enums.UISounds.Gasoline:
				MenuSoundManager.instance.PlayGasolineEffect();
				break;

			case Enums.UISounds.Splitter:
				MenuSoundManager.instance.PlaySplitter();
				break;

			case Enums.UISounds.Jingle:
				MenuSoundManager.instance.PlayJingle();
				break;

			case Enums.UISounds.CheckpointJingle:
				MenuSoundManager.instance.PlayCheckpointJingle();
				break;

			default:
				MenuSoundManager.instance.PlayClick();
				break;
		}	
	}
	#endregion

	public void onWatchADButtonClicked()
	{
		if(FuelDialog.Instance.CanFullFuelTank())
			ADManger.Instance.RequestAD();
	}

	public void OnPlayButtonClicked(GameObject go)
	{
		// A tap before the SDK reports it is initialised does nothing; the player taps again.
		if(!VkSDKInit.mSdkInitializeFinished)
			return;

		TalkingDataManager.Instance.EnterGame();

		Button button = go.GetComponent<Button>();
		if (button != null)
		{
			button.Disabled = true;
		}
		// This runs even when the Button lookup above gave null.
		button.GetComponent<SlideOut>().IsSliding = true;

		// A first launch skips the episode selector and goes straight into the prologue tutorial.
		if(!PlayerProgression.TutorialCompleted) {
			// The window is set back to MainMenu while the game loads, instead of moving to the
			// episode selector.
			GameInfo.CurrentWindow = Enums.Window.MainMenu;	// Temporarily restore back the window
			GameInfo.NextScene = Enums.Scene.Game;
			GameInfo.Tutorial = true;
			GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(Enums.Episode.Prologue);
			GameInfo.CurrentEpisode = 0;

			GameInfo.NaivePack = true;
			Invoke("LoadGame", 0.75f);
			return;
		}

		CurtainPanel.instance.Toggle();
		GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
		UIManagerMenu.instance.LoadMainMenu();
	}

	#region Checkpoint Picking Functions
	public void OnCheckpointButtonClick(GameObject go) 
	{
		int checkpointNumber = go.GetComponent<Button>().Parameter;
		GameInfo.CurrentCheckpoint = checkpointNumber;
		// The episode number is parsed from the parent object's name and is 1-based, as is the
		// button's checkpoint parameter, so both are reduced by one to index the lists.
		GameInfo.CurrentEpisode = BellariaUtils.ParseNumber(go.transform.parent.name);
		GameInfo.CurrentEpisodeData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1];
		GameInfo.CurrentCheckpointData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[checkpointNumber - 1];
		if(GameInfo.CurrentCheckpointData.Boss){
			GameInfo.CutScene = Enums.CutScene.PreScene;
			UIManagerMenu.instance.ShowBossPreview();
		}else
			UIManagerMenu.instance.ShowLevelPreview();
	}

	public void OnPlayCheckpointButtonClick(ref Enums.UISounds currentSound)
	{
		// Fuel is checked against this episode's cost before anything is spent or moved. Example:
		// 3 fuel and a cost of 5 gives -2, so the fuel window opens instead. Unlimited fuel skips
		// the check entirely.
		if(!PlayerProgression.UnlimitedFuel && (PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost < 0))
		{
			currentSound = Enums.UISounds.Gasoline;
			UIManagerMenu.instance.HideLevelPreview();
			UIManagerMenu.instance.HideBossPreview();
			UIManagerMenu.instance.ShowFuelWindow();
			return;
		}

		currentSound = Enums.UISounds.CheckpointJingle;

		// Fuel is spent only after the check above has passed.
		BellariaUtils.UseFuel(GameInfo.CurrentEpisodeData.FuelCost);
		// The car prefab is rebuilt when it is missing or belongs to another car than the selected
		// one, so the scene being loaded receives the right car.
		if (GameInfo.CarPrefab == null || GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().CarCode != GameInfo.CurrentVehicle.GetID())
			UIManagerMenu.instance.SetCarPrefab();
		// The car is handed over under "Car Deliverer", which this method assumes exists in the
		// scene.
		GameInfo.CarPrefab.transform.parent = GameObject.Find("Car Deliverer").transform;
		GameInfo.CarPrefab.transform.localPosition = Vector3.zero;
		PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
		PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint;
		BackButtonDisabled = true;
		CurtainPanel.instance.Toggle();
		// Stores the map scroll offset so the map can return to the same place on coming back.
		GameInfo.PreviousMapPosition = Mathf.Abs(GameObject.Find("Map Holder").transform.position.x);
		if(GameInfo.CurrentCheckpointData.Boss){
			GameInfo.BossBattle = true;
			GameInfo.NextScene = Enums.Scene.CutScene;		
		}
		else
		{
			GameInfo.BossBattle = false;
			GameInfo.EndlessLevel = false;
			GameInfo.NextScene = Enums.Scene.Game;
		}
		
		UIManagerMenu.instance.HideLevelPreview();
		UIManagerMenu.instance.HideBossPreview();
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
		GameInfo.CurrentWindow = Enums.Window.Game;
		// The 0.75 second delay lets the curtain toggled above play before LoadGame saves and
		// switches scenes. The back button was disabled above so the window cannot change in the
		// meantime.
		Invoke("LoadGame", 0.75f);
	}
	#endregion
	
	#region Endless Buttons Functions
	public void OnEndlessPlayButtonClicked()
	{
		if(!PlayerProgression.UnlimitedFuel && (PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost < 0))
		{
			UIManagerMenu.instance.ShowFuelWindow();
			return;
		}
		BellariaUtils.UseFuel(GameInfo.CurrentEpisodeData.FuelCost);
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
		GameInfo.CurrentWindow = Enums.Window.Game;
		// Unlike checkpoint play, this only builds the prefab when it is missing and does not
		// compare it with the current vehicle's ID.
		if (GameInfo.CarPrefab == null)
			UIManagerMenu.instance.SetCarPrefab();
		GameInfo.CarPrefab.transform.parent = GameObject.Find("Car Deliverer").transform;
		PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
		BackButtonDisabled = true;
		CurtainPanel.instance.Toggle();

		GameInfo.NextScene = Enums.Scene.Game;
		GameInfo.BossBattle = false;
		GameInfo.EndlessLevel = true;
		Invoke("LoadGame", 0.75f);
	}
	
	public void OnEndlessPreviewButtonClicked(int episode)
	{
		GameInfo.CurrentEpisode = episode;
		GameInfo.CurrentEpisodeData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1];
		UIManagerMenu.instance.ShowEndlessPreview();
	}
	#endregion

	/// <summary>
	/// Handles the closing of the specified by subject window.
	/// </summary>
	/// <param name='go'>
	/// GameObject of the button that triggered the function.
	/// </param>
	/// <remarks>
	/// Don't forget to add the window in the switch case. This is not yet automated at the moment. Tags are used to track the game objects.
	/// </remarks>
	public void OnCloseButtonClick(GameObject go) 
	{
		if (go != null)
		{
			switch (go.tag)
			{
				case "shop_window":
					UIManagerMenu.instance.HideShop();
					break;

				case "options_window":
					UIManagerMenu.instance.HideOptions();
					break;

				case "checkpoint_window":
					UIManagerMenu.instance.HideLevelPreview();
					break;

				case "endless_window":
					UIManagerMenu.instance.HideEndlessPreview();
					break;

				case "boss_window":
					UIManagerMenu.instance.HideBossPreview();
					break;

				case "stats_window":
					UIManagerMenu.instance.HideStatsWindow();
					break;

				case "fuel_window":
					UIManagerMenu.instance.HideFuelWindow();
					break;

				case "out_of_coins_window":
					UIManagerMenu.instance.HideOutOfCoinsDialog();
					break;

				case "buy_more_gems_dialog":
					UIManagerMenu.instance.HideBuyGemConfirmation();
					break;

				case "exit_confirmation_dialog":
					UIManagerMenu.instance.HideExitConfirmationDialog();
					break;

				case "event_panel":
					UIManagerMenu.instance.HideEventWindow();
					UIManagerMenu.instance.LoadMainMenu();
					break;

				case "character_panel":
					UIManagerMenu.instance.HideCharacters();
					UIManagerMenu.instance.LoadMainMenu();
					break;

				case "sign_in_panel":
					UIManagerMenu.instance.HideSigninPanel();
					UIManagerMenu.instance.LoadMainMenu();
					break;

				case "reward_panel":
					UIManagerMenu.instance.HideRewardDialog();
					break;

				case "purchase_failed_window":
					UIManagerMenu.instance.HidePurchaseFailedDialog();
					break;

				default:
					go.SetActive(false);
					break;
			}
		}
	}

	#region Options Functions
	/// <summary>
	/// Shows the options window.
	/// </summary>
	public void OnOptionsButtonClick() 
	{
		UIManagerMenu.instance.ShowOptions();
	}
	#endregion

	#region Shop Functions
	/// <summary>
	/// Shows the shop window, and specifies previous window.
	/// </summary>
	/// <param name="previousWindow">Previous window.</param>
	/// <remarks>
	/// IMPORTANT: This function is not automated yet, so if adding a different window(that uses the shop), we still need to put it in. Thank you.
	/// </remarks>
	public void OnShopButtonClick(GameObject previousWindow) 
	{
		Enums.Window tempPreviousWindow = Enums.Window.EpisodeSelector;
		// The first active panel in this order wins. If none of them is active, the previous
		// window defaults to the episode selector.
		if (UIManagerMenu.instance.TuningPanel.activeSelf)
			tempPreviousWindow = Enums.Window.Tuning;
		else if (UIManagerMenu.instance.GaragePanel.activeSelf)
			tempPreviousWindow = Enums.Window.Garage;
		else if (UIManagerMenu.instance.MainMenuPanel.activeSelf)
			tempPreviousWindow = Enums.Window.MainMenu;

		UIManagerMenu.instance.ShowShop(tempPreviousWindow);
	}
	
	public void OnCreditButtonClick(int value) 
	{
		// The fixed price is passed to Shop.BuyCredits; the credits are added only when it reports
		// success.
		float price = 2.0f;
		if (Shop.BuyCredits(value, price))
		{
			PlayerProgression.Credits += value;
		}
		
		UIManagerMenu.instance.UpdateStats();
	}
	
	public void OnFullFuelButtonClick(PurchaseItem purchasableItem)
	{
		if (purchasableItem != null)
		{
			Shop.FullFuel(purchasableItem);
			UIManagerMenu.instance.HideFuelWindow();
		}
	}

	public void OnOneYuanFullFuelButtonClick(PurchaseItem purchasableItem)
	{
		if (purchasableItem != null && FuelDialog.Instance.CanFullFuelTank())
		{
			Shop.FullFuel(purchasableItem);
			UIManagerMenu.instance.HideFuelWindow();
		}
	}
	
	public void OnPremiumCreditButtonClick(PurchaseItem purchasableItem) 
	{
		if (purchasableItem != null)
		{
			if (Shop.BuyPremiumCredits(purchasableItem, false)) 
			{
				UIManagerMenu.instance.HideShop();
			}
		}
		UIManagerMenu.instance.UpdateStats();
	}
	#endregion

	#region Next, Previous, and Back to MainMenu button functions
	/// <summary>
	/// Goes to the next window depending on the current window.
	/// </summary>
	/// <param name="currentSound">Current sound.</param>
	/// <remarks>
	/// This function handles whenever the user should go to the next window(e.g., From garage to tuning). Through out the whole of the code, the concept of
	/// next is going forward from the club to the track. Therfore in this, Next button will send you to the very next thing that may be tied to GameInfo.CurrentWindow.
	/// <para>GOOD TO KNOW:</para>
	/// <para>The current Episode Selector is actually the main menu.</para>
	/// </remarks>
	public void OnNextButtonClick(ref Enums.UISounds currentSound) 
	{
		switch (GameInfo.CurrentWindow)
		{
			case Enums.Window.Garage:
				if (GameInfo.CurrentVehicle.Bought)
				{
					currentSound = Enums.UISounds.Splitter;
					PlayerProgression.LastActiveVehicle = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
					GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadTuning();
				}
				else
				{
					// A car that has not been bought is sent through the car-button path, which
					// tries to buy it or opens the out-of-coins dialog or the shop.
					foreach (CarItem curCarItem in GameObject.FindObjectsOfType<CarItem>())
					{
						if (curCarItem.CarCode == GameInfo.CurrentVehicle.GetID())
						{
							OnCarButtonClick(curCarItem, ref currentSound);
							break;
						}
					}
				}
				break;
			
			case Enums.Window.Tuning:
			case Enums.Window.MainMenu:
				// Tuning and MainMenu both fade to the episode selector. Back is blocked until the
				// fade ends.
				instance.BackButtonDisabled = true;
				currentSound = Enums.UISounds.Jingle;
				MenuSoundManager.instance.FadeOutMusic();
				
				StartCoroutine(UIManagerMenu.instance.FadeOut(GameInfo.CurrentWindow, Enums.Window.EpisodeSelector));
				break;
		}
	}
	
	private void LoadGame()
	{
		BellariaUtils.SavePlayerData();

		Application.LoadLevel("PreloaderScene");
	}
	
	/// <summary>Delegates the function of loading the Daily Challenge.</summary>
	public void OnDailyChallengeButtonClicked()
	{
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
		GameInfo.CurrentWindow = Enums.Window.Daily;

		GameInfo.NextScene = Enums.Scene.Daily;
		
		CurtainPanel.instance.Toggle();
		BackButtonDisabled = true;
		Invoke("LoadGame", 0.75f);
	}

	public void OnPreviousButtonClick() 
	{
		switch (GameInfo.CurrentWindow)
		{
			case Enums.Window.Garage:
				UIManagerMenu.instance.HideGarage();
				UIManagerMenu.instance.LoadMainMenu();
				break;

			case Enums.Window.Characters:
				UIManagerMenu.instance.HideCharacters();
				UIManagerMenu.instance.LoadMainMenu();
				break;

			case Enums.Window.Tuning:
				// The car is moved back under the garage slot before tuning is hidden, so the
				// garage shows it again.
				GameInfo.CarPrefab.transform.parent = GameInfo.GarageSlot.transform;
				GameInfo.CarPrefab.transform.position = GameInfo.GarageSlot.transform.FindChild("Garage Slot").position;
				UIManagerMenu.instance.HideTuning();
				UIManagerMenu.instance.LoadGarage();
				break;
		}
	}
	#endregion Next, Previous, and Back to MainMenu button functions

	#region SFX and Music functions
	
	/// <summary>
	/// Toggles the sfx switch.
	/// </summary>
	/// <param name="go">GameObject of the button that triggered the function.</param>
	public void OnSFXButtonClick(GameObject go) 
	{
		GameInfo.SFXEnabled = !GameInfo.SFXEnabled;
		MenuSoundManager.instance.ToggleSFX(GameInfo.PreviousWindow);
		BellariaUtils.SetOption("SFX_ENABLED", GameInfo.SFXEnabled.ToString().ToUpper());

		GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
	}
	
	public void OnMusicButtonClick(GameObject go) 
	{
		GameInfo.MusicEnabled = !GameInfo.MusicEnabled;
		MenuSoundManager.instance.ToggleMusic(GameInfo.PreviousWindow);
		BellariaUtils.SetOption("MUSIC_ENABLED", GameInfo.MusicEnabled.ToString().ToUpper());

		GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
	}
	#endregion SFX and Music functions

	public void OnExitButtonClick()
	{
		VkSDK.Instance.Exit(new VkSDK.SdkCommonEvent(SDK_Exit_Event));
	}

	private void SDK_Exit_Event(bool flag)
	{
		// Quits only when the SDK's exit callback confirms.
		if (flag)
		{
			Application.Quit ();
		}
	}
	#region Car, Character Selection, Tuning, and Upgrade Functions
	/// <summary>
	/// Determines the car that the user has selected or pressed.
	/// </summary>
	/// <remarks>
	/// This function handles the pressing of a car icon in the club/garage scene. The intent of which is to determine what the user
	/// has selected, to differentiate whether they are pressing a locked car (will show a dialog), an unlocked car (will show the
	/// tuning window), or the selected vehicle right now (will do the same as the unlocked car).
	/// </remarks>
	/// <param name='carItem'>Reference to CarItem class, containing all the instance information of the car.</param>
	/// <param name='currentSound'>The current sound that should be played by the sound manager.</param>
	public void OnCarButtonClick(CarItem carItem, ref Enums.UISounds currentSound) 
	{
		// A null item stands for the garage entry from the main menu. In every other window it
		// does nothing.
		if( carItem == null) {
			if(GameInfo.CurrentWindow==Enums.Window.MainMenu){
				currentSound = Enums.UISounds.Splitter;
				
				UIManagerMenu.instance.HideMainMenu();
				UIManagerMenu.instance.LoadGarage();
			}
			return;
		}

		// Tapping a car that is not the selected one only scrolls to it. Acting on it takes a
		// second tap once it is centred.
		if (carItem.Vehicle == GameInfo.CurrentVehicle)
		{
			if (carItem.Vehicle.Bought)
			{
				currentSound = Enums.UISounds.Splitter;
				// Car objects are named with a 1-based number, while LastActiveVehicle is a
				// 0-based index.
				PlayerProgression.LastActiveVehicle = BellariaUtils.ParseNumber(carItem.name) - 1;
				if (GameInfo.CurrentWindow == Enums.Window.Garage)
				{
					GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadTuning();
				}
				else if (GameInfo.CurrentWindow == Enums.Window.MainMenu)
				{
					UIManagerMenu.instance.HideMainMenu();
					UIManagerMenu.instance.LoadGarage();
				}
			}
			else
			{
				// These vehicle IDs are never bought here: Sixth opens the shop, and Ninth does
				// nothing.
				if (carItem.Vehicle.GetID() == Enums.Vehicle.Sixth)
				{
					UIManagerMenu.instance.ShowShop(Enums.Window.Garage);
					return;
				}

				if (carItem.Vehicle.GetID() == Enums.Vehicle.Ninth)
				{
					return;
				}

				if (Shop.PurchaseItem(carItem.CreditType, carItem.Vehicle.BasePrice))
				{
					currentSound = Enums.UISounds.CashRegister;
					carItem.Vehicle.Bought = true;
					carItem.Refresh();
					carItem.GetComponentInChildren<UpgradeGraphics>().SetUpgrades(true);
					UIManagerMenu.instance.UpdateStats();
				}
				else
				{
					currentSound = Enums.UISounds.Default;
					int price = carItem.Price;
					switch (carItem.CreditType)
					{
						case Enums.CreditType.Credits:
							int missingCoins = carItem.Price - PlayerProgression.Credits;
							// The gem offer is 0.1 percent of the missing coins, truncated and
							// raised to at least 10. Example: 25000 missing gives 25 gems; 4000
							// missing gives 4, raised to 10.
							int expectedGems = (int)(missingCoins * 0.001f);
							if (expectedGems < 10)
							{
								expectedGems = 10;
							}
							UIManagerMenu.instance.ShowOutOfCoinsDialog(missingCoins, expectedGems, price);
							break;
						
						case Enums.CreditType.PremiumCredits:
							UIManagerMenu.instance.ShowShop(Enums.Window.Garage);
							break;
					}
				}
			}
		}
		else
		{
			HorizontalScroll<CarScroll>.instance.SetSnapPoint(carItem);
		}
	}

	public void OnCharacterButtonClick(CharacterItem characterItem, ref Enums.UISounds currentSound) 
	{	
		if (characterItem.Character == GameInfo.CurrentCharacter)
		{
			if (characterItem.Character.Bought)
			{
				currentSound = Enums.UISounds.Splitter;
				PlayerProgression.LastActiveCharacter = BellariaUtils.ParseNumber(characterItem.name) - 1;
				UIManagerMenu.instance.HideCharacters();
				UIManagerMenu.instance.LoadMainMenu();
				UIManagerMenu.instance.UpdateStats();
			}
			else
			{
				if (Shop.PurchaseItem(characterItem.CreditType, characterItem.Character.BasePrice))
				{
					currentSound = Enums.UISounds.CashRegister;
					characterItem.Character.Bought = true;
					StatsCounter_Menu.instance.AddCharacterCount();
					characterItem.Refresh();
					HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x => x.Equals(characterItem.Character)));
					UIManagerMenu.instance.UpdateStats();
					
				}
				else
				{
					currentSound = Enums.UISounds.Default;
					int price = characterItem.Price;
					switch (characterItem.CreditType)
					{
						case Enums.CreditType.Credits:
							int missingCoins = characterItem.Price - PlayerProgression.Credits;
							int expectedGems = (int)(missingCoins * 0.001f);
							if (expectedGems < 10)
							{
								expectedGems = 10;
							}
							UIManagerMenu.instance.ShowOutOfCoinsDialog(missingCoins, expectedGems, price);
							break;
						
						case Enums.CreditType.PremiumCredits:
							UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
							break;
					}	
				}	
			}
		}
		else
		{
			GameInfo.CurrentCharacter = characterItem.Character;
			HorizontalScroll<CharacterScroll>.instance.SetSnapPoint(characterItem.Character);
		}
	}

	public void OnShopTutorialUpgradeSpeedClick(ref Enums.UISounds currentSound)
	{
		currentSound = Enums.UISounds.UpgradeSound;
		GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
		// IndexOf returns -1 if the current vehicle is not in the list, which would make the index
		// below fail.
		int index = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
		PlayerProgression.Vehicles[index].TopSpeedUpgrades++;
		GameObject.Find("Tuning Panel").GetComponent<TuningPanel>().Refresh();
		foreach (UpgradeItem ui in GameObject.FindObjectsOfType<UpgradeItem>())
		{
			ui.Refresh();
		}
		GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
		
		GameObject.Find("show_car_settings").GetComponent<ShowCarSetting>().refresh();
		
		// The max-upgrade count is recorded every time a click leaves the vehicle at max, not only
		// on the first time.
		if(PlayerProgression.Vehicles[index].MaxUpgrade) {
			StatsCounter_Menu.instance.AddMaxUpgrade();
		}
	}
	
	public void OnUpgradeButtonClick(UpgradeItem upgradeItem, ref Enums.UISounds currentSound)
	{
		// Affordability is checked first and the charge is taken only after the upgrade counter
		// has changed. The result of PurchaseItem is not checked.
		if (Shop.CanAfford(upgradeItem.CreditType ,upgradeItem.Price))
		{
			currentSound = Enums.UISounds.UpgradeSound;
			GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
			int index = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
			switch (upgradeItem.UpgradeType)
			{
				case Enums.CarUpgrade.TopSpeed:
					PlayerProgression.Vehicles[index].TopSpeedUpgrades++;
					break;
				case Enums.CarUpgrade.Spin:
					PlayerProgression.Vehicles[index].SpinUpgrades++;
					break;
				case Enums.CarUpgrade.Suspension:
					PlayerProgression.Vehicles[index].SuspensionUpgrades++;
					break;
				case Enums.CarUpgrade.Tires:
					PlayerProgression.Vehicles[index].TireUpgrades++;
					break;
			}
			Shop.PurchaseItem(upgradeItem.CreditType, upgradeItem.Price);
			GameObject.Find("Tuning Panel").GetComponent<TuningPanel>().Refresh();
			foreach (UpgradeItem ui in GameObject.FindObjectsOfType<UpgradeItem>())
			{
				ui.Refresh();
			}
			GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
			UIManagerMenu.instance.UpdateStats();

			GameObject.Find("show_car_settings").GetComponent<ShowCarSetting>().refresh();

			if(PlayerProgression.Vehicles[index].MaxUpgrade) {
				StatsCounter_Menu.instance.AddMaxUpgrade();
			}
		}
		else
		{
			currentSound = Enums.UISounds.Default;
			if (upgradeItem.CreditType == Enums.CreditType.Credits)
			{
				int missingCoins = upgradeItem.Price - PlayerProgression.Credits;
				int expectedGems = (int)(missingCoins * 0.001f);
				if (expectedGems < 10)
				{
					expectedGems = 10;
				}
				UIManagerMenu.instance.ShowOutOfCoinsDialog(missingCoins, expectedGems, upgradeItem.Price);
			}
			else if (upgradeItem.CreditType == Enums.CreditType.PremiumCredits)
			{
				UIManagerMenu.instance.ShowShop(Enums.Window.Tuning);
			}
		}
	}

	public void OnFreakStuffButtonClick(GameObject Object, ref Enums.UISounds currentSound)
	{
		FreakShopItem component = Object.GetComponent<FreakShopItem>();
		// A stackable item at its MaxCount takes no money.
		if (component.Bought && component.MaxCount > 1 && GameInfo.GetFreakItem(component.FreakItemCode).Count >= component.MaxCount)
			return;
		if (Shop.PurchaseItem(component.CreditType, component.Price))
		{
			Enums.FreakItem freakItemCode = component.FreakItemCode;
			// For an item already owned, a single-use item just sets Buy again. A stackable item
			// adds one below MaxCount.
			if (component.Bought)
			{
				if (component.MaxCount <= 1)
				{
					GameInfo.GetFreakItem(freakItemCode).Buy = true;
				}
				else if (GameInfo.GetFreakItem(freakItemCode).Count < GameInfo.GetFreakItem(freakItemCode).MaxCount)
				{
					currentSound = Enums.UISounds.CashRegister;
					GameInfo.GetFreakItem(freakItemCode).Count++;
				}
			}
			else
			{
				currentSound = Enums.UISounds.CashRegister;
				GameInfo.GetFreakItem(freakItemCode).Buy = true;
				if (component.MaxCount > 1)
					GameInfo.GetFreakItem(freakItemCode).Count++;
				if (GameInfo.CurrentWindow == Enums.Window.Tuning)
				{
					GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
				}
				else if (freakItemCode == Enums.FreakItem.ExtraTime && GameInfo.CurrentWindow == Enums.Window.LevelPreview)
				{
					// Moves the sparkle effect to the ExtraTime challenge slot before playing it
					// there.
					UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").localPosition = Vector3.zero;
					UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").GetComponent<ParticleSystem>().Play();
				}
			}

			StatsCounter_Menu.instance.AddFreakStuffCount();

			component.Refresh();
			UIManagerMenu.instance.UpdateStats();
		}
		else
		{
			currentSound = Enums.UISounds.Default;
			// The shop reopens over the episode selector when that was the previous window, and
			// over tuning otherwise.
			if (GameInfo.PreviousWindow == Enums.Window.EpisodeSelector)
			{
				UIManagerMenu.instance.ShowShop(Enums.Window.EpisodeSelector);
			}
			else
			{
				UIManagerMenu.instance.ShowShop(Enums.Window.Tuning);
			}
		}
	}
	
	#endregion Car, Character Selection, Tuning, and Upgrade Functions

	#region Achievement Functions
	public static void UpdateAchievements(Stats stats)
	{
		Achievement newAchievement = AchievementManager.IsCompleted(stats);
		if (newAchievement != null)
		{
			UIManagerMenu.instance.ShowNewAchievement();
		}
	}
	#endregion
	
	#region Tab Functions
	public void TabButtonClick(Enums.Tab tab)
	{
		switch (tab)
		{
			case Enums.Tab.Car:
				UIManagerMenu.instance.ChangeTab(tab);
				break;
			
			case Enums.Tab.Character:
				UIManagerMenu.instance.ChangeTab(tab);
				break;
			
			case Enums.Tab.FreakStuff:
				UIManagerMenu.instance.ChangeTab(tab);
				break;		
		}
	}
	#endregion
	
	#region Daily Challenge Functions
	public void ChallengeButtonClick() 
	{
		GameInfo.CurrentGameMode = Enums.GameMode.Challenge;
		
		GameInfo.NextScene = Enums.Scene.Game;
		Application.LoadLevel("PreloaderScene");		
	}
	
	public void OnDailyDropDownClicked(GameObject go)
	{
		go.GetComponent<DropDown>().Toggle();
	}
	#endregion Daily Challenge Functions

	public void BuyFreakStuffButtonClick(FreakItem freakItem)
	{

	}
	
	#region Fuel Functions
	public void OnFuelButtonClick()
	{
		UIManagerMenu.instance.ShowFuelWindow();
	}
	#endregion Fuel Functions

	#region Stats Button Functions
	public void OnStatsButtonClick()
	{
		UIManagerMenu.instance.ShowStatsWindow();
	}
	#endregion Stats Button Functions

	#region Garage Button Functions
	/// <summary>
	/// Leads the user to the garage window with fade effect.
	/// </summary>
	public void OnGarageButtonClick()
	{
		BackButtonDisabled = true;
		MenuSoundManager.instance.FadeInMusic();
		StartCoroutine(UIManagerMenu.instance.FadeOut(Enums.Window.EpisodeSelector, Enums.Window.Tuning));
	}
	#endregion Garage Button Functions
	
	#region Reclaim functions
	public void OnReclaimButtonClicked(object objectParameter, Component componentParameter)
	{
		
		// Both parameters are cast with "as", so a wrong type gives null here and the dereferences
		// below then fail.
		AchievementItem component = componentParameter as AchievementItem;
		Achievement reclaimedAchievement = objectParameter as Achievement;
		// The prize is read with LevelsReclaimed as the index before that counter is incremented
		// below, so each call pays the next unclaimed level. It needs LevelsReclaimed to stay
		// below the number of PrizeLevels.
		PlayerProgression.PremiumCredits += component.Achievement.PrizeLevels[component.Achievement.LevelsReclaimed];
		// The id uses the reclaimed level before the increment, so the first claim ends in ".0".
		string reclaimPurchase = "com.talvino.ach." + Enum.GetName(typeof(Enums.Achievement), (int)component.AchievementType) + "." + component.Achievement.LevelsReclaimed.ToString();
		
		int hasBeenReclaimed = 0;
		// Every stored entry with a matching achievement type is bumped. A new entry starting at
		// level 1 is added only when none matched.
		foreach (Reclaim curReclaim in PlayerProgression.Reclaims)
		{
			if (curReclaim.AchievementType == reclaimedAchievement.AchievementType)
			{
				hasBeenReclaimed++;
				curReclaim.Level++;
			}
		}
		if (hasBeenReclaimed == 0)
		{
			PlayerProgression.Reclaims.Add(
				new Reclaim()
				{
					AchievementType = reclaimedAchievement.AchievementType,
					Level = 1
				}
			);
		}
		
		component.Achievement.LevelsReclaimed++;
		component.RefreshItem();
		UIManagerMenu.instance.UpdateStats();
	}
	#endregion
	
	#region Check Box Functions
	/// <summary>Toggles the state of the check box.</summary>
	/// <param name='go'>GameObject of the button that triggered the function.</param>
	public void OnCheckBoxClick(GameObject go) 
	{
		if (go.GetComponent<CheckBox>() != null)
		{
			go.GetComponent<CheckBox>().Toggle();
		}
	}
	#endregion Check Box Functions

	#region Share to facebook

	public void OnShareCancelButtonClicked(GameObject go)
	{
		var holder = go.transform.GetComponentInParent<FacebookShare>().gameObject;
		if (holder != null)
		{
			UIManagerMenu.instance.HideShareWindow(holder);
		}
	}
	#endregion

	#region Use Gems Functions (Coins got out)
	
	public Enums.UISounds OnUseGemsButtonClicked(Component item)
	{
		Enums.UISounds tempCurrentSound = Enums.UISounds.Default;
		if (item != null && item is GemDialog)
		{
			GemDialog gemDialog = item as GemDialog;
			UIManagerMenu.instance.HideOutOfCoinsDialog();
			// Spends the gems first and adds the missing coins only when that succeeds. The
			// out-of-coins dialog is hidden in both cases.
			if (Shop.PurchaseItem(Enums.CreditType.PremiumCredits,gemDialog.GemsNeeded))
			{
				tempCurrentSound = Enums.UISounds.CashRegister;
				PlayerProgression.Credits += gemDialog.CoinsMissing;
			}
			else
			{
				tempCurrentSound = Enums.UISounds.Default;
				UIManagerMenu.instance.ShowBuyGemConfirmation();
			}
		}
		UIManagerMenu.instance.UpdateStats();
		return tempCurrentSound;
	}

	#endregion Use Gems

	#region Achievements Stats Tab
	/// <summary>
	/// Shows Achievements tab in the Stats panel and hides the Stats tab as it seem fit. Also refreshes the content as needed.
	/// </summary>
	public void OnAchievementsTabClicked()
	{
		UIManagerMenu.instance.ShowAchievementsTab();
	}
	
	/// <summary>
	/// Shows Stats tab in the Stats panel and hides the Achievements tab as it seem fit. Also refreshes the content as needed.
	/// </summary>
	public void OnStatsTabClicked()
	{
		UIManagerMenu.instance.ShowStatsTab();
	}
	
	#endregion
	
	#region Fuel Timer Functions
	/// <summary>
	/// Runs every 0.5 seconds; adds one(1) fuel and refreshes the stats whenever the refuel timer has run out.
	/// </summary>
	void TimedEvents()
	{
		TimeSpan diff = BellariaUtils.UpdateFuelTimer();
		// A negative span means the refuel interval has passed since the last refuel.
		if(diff < TimeSpan.Zero)
		{
			PlayerProgression.Fuel++;
			// Moves the refuel mark back by the overshoot, so time left over beyond one tick
			// counts toward the next unit instead of being lost. Only one fuel unit is added per
			// half-second tick, however large the overshoot.
			PlayerProgression.LastRefuel = DateTime.Now + diff;
			UIManagerMenu.instance.UpdateStats();
		}
	}
	#endregion

	#region Cleaning objects before exit
	void OnDisable()
	{
		if (GameInfo.CarPrefab != null)
		{
			// Hides the car's sprites when this component is disabled; the car prefab itself stays
			// alive in GameInfo.
			foreach (SpriteRenderer curRenderer in GameInfo.CarPrefab.transform.GetComponentsInChildren<SpriteRenderer>())
			{
				curRenderer.enabled = false;
			}
		}
	}
	#endregion
	
	#region Back To MainMenu button functions
	/// <summary>
	/// Leads the user to the episode selector window with fade effect.
	/// </summary>
	/// <remarks>
	/// This function handles going back to the episode selector window from a window that was caused by EpisodeSelector.
	/// </remarks>
	public void OnBackToMainMenuButtonClick() 
	{
		// The car is returned to the garage slot only when both exist and it does not sit under a
		// car button.
		if (GameInfo.CarPrefab != null && GameInfo.GarageSlot != null && !GameInfo.CarPrefab.transform.parent.CompareTag("car_button"))
		{
			GameInfo.CarPrefab.transform.parent = GameInfo.GarageSlot.transform;
			GameInfo.CarPrefab.transform.position = GameInfo.GarageSlot.transform.FindChild("Garage Slot").position;
		}
		
		BackButtonDisabled = true;
		MenuSoundManager.instance.FadeInMusic();
		StartCoroutine(UIManagerMenu.instance.FadeOut(Enums.Window.EpisodeSelector, Enums.Window.MainMenu));
	}
	#endregion

	#region Character Functions
	public void OnCharacterButtonClick()
	{
		BackButtonDisabled = false;
		UIManagerMenu.instance.HideMainMenu();
		UIManagerMenu.instance.ShowCharacters();
	}
	#endregion
	
	#region Sign in Functions
	public void OnSigninPanelButtonClick()
	{
		BackButtonDisabled = false;
		UIManagerMenu.instance.HideMainMenu();
		UIManagerMenu.instance.ShowSigninPanel();
	}
	
	public void OnSigninButtonClick()
	{
		SigninPanel.Instance.SignButtonClick();
		UIManagerMenu.instance.UpdateStats();
	}
	#endregion
	
	#region Event Functions
	public void OnEventsClicked()
	{
		UIManagerMenu.instance.ShowEventWindow();
	}
	
	public void OnEventTabClicked(UnityEngine.GameObject Object)
	{
		UIManagerMenu.instance.ShowEventContent(Object.name);
		HorizontalScroll<event_tabs_scroll>.instance.SelectSnapPoint(Object);
	}
	
	public void OnPreviousCharacterClick () 
	{
		int index = PlayerProgression.Characters.IndexOf(GameInfo.CurrentCharacter);
		// Stops at the first character; there is no wraparound.
		if (index > 0)
		{
		 	GameInfo.CurrentCharacter = PlayerProgression.Characters[index - 1];
			HorizontalScroll<CharacterScroll>.instance.SetSnapPoint(GameInfo.CurrentCharacter);
		}
	}
	
	public void OnNextCharacterClick () 
	{
		int index = PlayerProgression.Characters.IndexOf(GameInfo.CurrentCharacter);
		// Stops at the last character; there is no wraparound.
		if (index < PlayerProgression.Characters.Count - 1)
		{
		 	GameInfo.CurrentCharacter = PlayerProgression.Characters[index + 1];
			HorizontalScroll<CharacterScroll>.instance.SetSnapPoint(GameInfo.CurrentCharacter);
		}
		 
	}
	
	public void OnPreviousEventTabClick()
	{
		HorizontalScroll<event_tabs_scroll>.instance.SetSnapPoint(-1);
	}
	
	public void OnNextEventTabClick() 
	{
		HorizontalScroll<event_tabs_scroll>.instance.SetSnapPoint(1);
	}
	
	public void OnSelectCharacterClick(ref Enums.UISounds currentSound)
	{
		Character curCharacter = GameInfo.CurrentCharacter;
		if (curCharacter.Bought)
		{
			currentSound = Enums.UISounds.Splitter;
			PlayerProgression.LastActiveCharacter = PlayerProgression.Characters.FindIndex(x => x.Equals(curCharacter));
			GameInfo.previousCharacter = GameInfo.CurrentCharacter;
			UIManagerMenu.instance.HideCharacters();
			UIManagerMenu.instance.LoadMainMenu();
			UIManagerMenu.instance.UpdateStats();
		}
		else
		{
			if (Shop.PurchaseItem(curCharacter.CreditType, curCharacter.BasePrice))
			{
				currentSound = Enums.UISounds.CashRegister;
				curCharacter.Bought = true;
				StatsCounter_Menu.instance.AddCharacterCount();
				
				// Owning character 2 together with vehicle 7 unlocks event 2, the same pair that
				// the "event_content_f1" purchase grants.
				if (PlayerProgression.Characters[2].Bought && PlayerProgression.Vehicles[7].Bought)
				{
					PlayerProgression.EventsBought[2] = true;
					UIManagerMenu.instance.SetEventContent(2);
				}
				
				HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x => x.Equals(curCharacter)));
				UIManagerMenu.instance.UpdateStats();
				
			}
			else
			{
				currentSound = Enums.UISounds.Default;
				switch (curCharacter.CreditType)
				{
					case Enums.CreditType.Credits:
						int missingCoins = curCharacter.BasePrice - PlayerProgression.Credits;
						int expectedGems = (int)(missingCoins * 0.001f);
						if (expectedGems < 10)
						{
							expectedGems = 10;
						}
						UIManagerMenu.instance.ShowOutOfCoinsDialog(missingCoins, expectedGems, curCharacter.BasePrice);
						break;
					
					case Enums.CreditType.PremiumCredits:
						UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
						break;
				}	
			}
		}
	}
	
	public void OnEventContentClicked(PurchaseItem purchaseItem)
	{
		if (purchaseItem != null)
		{
			Shop.Event(purchaseItem);
		}
	}
	
	//For Event Content
	public void OnEventContentClicked(ShopItem shopItem)
	{
		if (Shop.PurchaseItem(shopItem.CreditType, shopItem.Price))
		{
			// PurchaseEvent chooses which bundle this payment grants, and it is cleared after the
			// purchase. An unknown value still charges the price and only clears it.
			if (PlayerProgression.PurchaseEvent.Equals("event_content_panda"))
			{
				if (!PlayerProgression.Vehicles[6].Bought)
				{
					PlayerProgression.Vehicles[6].Bought = true;
					GameInfo.CurrentVehicle = PlayerProgression.Vehicles[6];
					PlayerProgression.LastActiveVehicle = 6;
				}
				
				PlayerProgression.EventsBought[1] = true;
				UIManagerMenu.instance.SetEventContent(1);
			}
			else if (PlayerProgression.PurchaseEvent.Equals("event_content_f1"))
			{
				// Grants both the car and the character when either one is missing, and selects
				// both.
				if (!PlayerProgression.Vehicles[7].Bought || !PlayerProgression.Characters[2].Bought)
				{
					PlayerProgression.Vehicles[7].Bought = true;
					GameInfo.CurrentVehicle = PlayerProgression.Vehicles[7];
					PlayerProgression.LastActiveVehicle = 7;
					
					if (!PlayerProgression.Characters[2].Bought)
						StatsCounter_Menu.instance.AddCharacterCount();
					PlayerProgression.Characters[2].Bought = true;
					GameInfo.CurrentCharacter = PlayerProgression.Characters[2];
					PlayerProgression.LastActiveCharacter = 2;
				}
				
				PlayerProgression.EventsBought[2] = true;
				UIManagerMenu.instance.SetEventContent(2);
			}
			
			// Saved immediately so that a paid unlock is stored without waiting for a scene load.
			PlayerProgression.PurchaseEvent = string.Empty;
			UIManagerMenu.instance.UpdateStats();
			BellariaUtils.SavePlayerData();
		}
		else
		{
			OnEventContentClicked();
		}
	}
	
	public void OnEventContentClicked()
	{
		UIManagerMenu.instance.HideEventWindow();
		UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
	}
	
	public void OnFriendShareClicked()
	{
		VkSDK.Instance.FriendShare(new VkSDK.SdkCommonEvent(DDService.OnShareFinished),0);
	}

	public void OnWeiXinShareClicked()
	{
		VkSDK.Instance.WeiXinShare(new VkSDK.SdkCommonEvent(DDService.OnShareFinished),0);
	}

	#endregion

	#region Freak Level Up Functions
	public void CharacterLevelUp_Credit(ref Enums.UISounds currentSound)
	{
		// Do Nothing when character has reached max level
		if (GameInfo.CurrentCharacter.CurrentLevel < GameInfo.CurrentCharacter.MaxLevel)
		{
			// Price is the experience still missing for the next level times 4, using the current
			// level minus one as the index, so a level of 0 would index -1. Example: need 250,
			// have 100, price (250 - 100) * 4 = 600 credits.
			int price = ((GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.CurrentLevel - 1]) - GameInfo.CurrentCharacter.CurrentExp) * 4;
			if (Shop.PurchaseItem(Enums.CreditType.Credits, price))
			{
				GameInfo.CurrentCharacter.CurrentLevel++;
				
				// Reaching max level fills the experience bar to the last threshold. Below max,
				// experience restarts at 0.
				if (GameInfo.CurrentCharacter.CurrentLevel >= GameInfo.CurrentCharacter.MaxLevel)
				{
					StatsCounter_Menu.instance.AddMaxLevelCount();
					GameInfo.CurrentCharacter.CurrentExp = GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.MaxLevel - 1];
				}
				else
				{
					GameInfo.CurrentCharacter.CurrentExp = 0;
				}
				
				HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x => x.Equals(GameInfo.CurrentCharacter)));
				UIManagerMenu.instance.UpdateStats();
			}
			else
			{
				currentSound = Enums.UISounds.Default;
				int missingCoins = price - PlayerProgression.Credits;
				int expectedGems = (int)(missingCoins * 0.001f);
				if (expectedGems < 10)
				{
					expectedGems = 10;
				}
				UIManagerMenu.instance.HideCharacters();
				UIManagerMenu.instance.LoadMainMenu();
				UIManagerMenu.instance.ShowOutOfCoinsDialog(missingCoins, expectedGems, price);
			}
		}
	}
	
	public void CharacterLevelUp_PremiumCredit(ref Enums.UISounds currentSound)
	{
		// Do Nothing when character has reached max level
		if (GameInfo.CurrentCharacter.CurrentLevel < GameInfo.CurrentCharacter.MaxLevel)
		{
			if (Shop.PurchaseItem(Enums.CreditType.PremiumCredits, 100))
			{
				currentSound = Enums.UISounds.CashRegister;
				// A fixed 100 premium credits jumps straight to max level, whatever the current
				// level is.
				GameInfo.CurrentCharacter.CurrentLevel = GameInfo.CurrentCharacter.MaxLevel;
				GameInfo.CurrentCharacter.CurrentExp = GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.MaxLevel - 1];
				HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x => x.Equals(GameInfo.CurrentCharacter)));
				UIManagerMenu.instance.UpdateStats();
				StatsCounter_Menu.instance.AddMaxLevelCount();
			}
			else
			{
				//Missing premium credits.
				currentSound = Enums.UISounds.Default;
				UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
			}
		}
	}
	#endregion

	#region quick dialog action
	public void LevelDialogBuyVehicle(Button button,ref Enums.UISounds currentSound)
	{
		Vehicle v = PlayerProgression.Vehicles[button.Parameter];
		if (Shop.PurchaseItem(v.CreditType , v.BasePrice))
		{
			PlayerProgression.Vehicles[button.Parameter].Bought = true;
			currentSound = Enums.UISounds.CashRegister;
			UIManagerMenu.instance.UpdateStats();
			UIManagerMenu.instance.LevelPanel.GetComponent<LevelDialog>().SetRecommendVehicle();
		}else{
			currentSound = Enums.UISounds.Default;
			UIManagerMenu.instance.ShowShop(Enums.Window.EpisodeSelector);
		}
	}
	
	public void LevelDialogChooseVehicle(Button button, ref Enums.UISounds currentSound)
	{
		Vehicle v = PlayerProgression.Vehicles[button.Parameter];
		// Choosing an unowned car or the already selected one does nothing.
		if(!v.Bought || GameInfo.CurrentVehicle == v){
			currentSound = Enums.UISounds.Default;
			return;
		}
		
		GameInfo.CurrentVehicle = v;
		currentSound = Enums.UISounds.Default;
		UIManagerMenu.instance.UpdateStats();
		UIManagerMenu.instance.LevelPanel.GetComponent<LevelDialog>().SetRecommendVehicle();
	}
	#endregion

	#region Car Selection Arrows
	public void ShowNextCar()
	{
		UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().ShowNextCar();
	}
	
	public void ShowPreviousCar()
	{
		UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().ShowPreviousCar();
	}
	#endregion
}
