using System.Collections.Generic;
using UnityEngine;

public class UIManagerGame : MonoBehaviour
{
	private static UIManagerGame _instance;

	/// <summary>
	///  Reference to the Instance of the UIManagerGame class
	/// </summary>
	public static UIManagerGame instance
	{
		get
		{
			// Looked up in the scene on first use and cached after that.
			if (_instance == null)
			{
				_instance = FindObjectOfType<UIManagerGame>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// References to the in-game windows in the Unity inspector
	/// </summary>
	public GameObject PauseMenu, ShopPanel, VictoryPanel, OutOfFuelPanel, PurchaseFailedDialog,
		GameOverBox, LoadingMask;

	/// <summary>
	/// References to the HUD: the bars, the boost and spring buttons, the score pop-ups
	/// </summary>
	public GameObject TopBar, BottomBar, FartButton, SpringButton, AirScore, SpinScore;

	public TextMesh CountdownText, AirScoreText, SpinScoreText, TimerText, CreditsText,
		PremiumCreditsText, LevelText, FartCountText, SpringCountText;

	public Transform ExperienceBar;

	public LevelUpEffect LevelUpEffect;

	public Sprite BallSackIcon, NoDamageIcon;

	// Full width of the experience bar, as the scene sets it.
	private float experienceBarWidth;

	#region ---------------- UNITY GAME EVENTS -------------------- //

	private void Start()
	{
		experienceBarWidth = ExperienceBar.localScale.x;

		UpdateCredits(PlayerProgression.Credits);
		UpdatePremiumCredits(PlayerProgression.PremiumCredits);
		UpdateExperience();

		// The tutorial hands out its own boosts.
		if (GameInfo.Tutorial)
		{
			HideFartButton(TutorialManager.instance.BoostShots);
		}
		else
		{
			HideFartButton(GameInfo.BoostCount);
		}
		HideSpringButton(GameInfo.SpringCount);
	}

	private void Update()
	{
		TimerText.text = BellariaUtils.GetClockFormat(GameManager.AscendingTimer, Enums.ClockFormat.Basic);
	}

	#endregion

	#region ---------------- HUD -------------------- //

	public void HideTopBar()
	{
		foreach (Transform item in TopBar.transform)
		{
			item.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Hides every control on the bottom bar; ShowItem brings them back one by one.
	/// </summary>
	public void HideBottomBar()
	{
		foreach (Transform item in BottomBar.transform)
		{
			item.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The level is over, so the controls go away.
	/// </summary>
	public void DisableBottomUI()
	{
		BottomBar.SetActive(false);
	}

	public void ShowItem(GameObject item)
	{
		item.SetActive(true);
	}

	/// <summary>
	/// Shows how many boosts are left, and hides the button once none are.
	/// </summary>
	public void HideFartButton(int count)
	{
		FartCountText.text = count.ToString();
		if (count <= 0)
		{
			FartButton.SetActive(false);
		}
	}

	public void HideSpringButton(int count)
	{
		SpringCountText.text = count.ToString();
		if (count <= 0)
		{
			SpringButton.SetActive(false);
		}
	}

	public void SetCountdownText(string text)
	{
		CountdownText.text = text;
		CountdownText.gameObject.SetActive(true);
	}

	public void HideCountdownText()
	{
		CountdownText.gameObject.SetActive(false);
	}

	public void ShowAirScore()
	{
		AirScore.SetActive(true);
	}

	public void HideAirScore()
	{
		AirScore.SetActive(false);
	}

	public void SetAirScore(int value)
	{
		AirScoreText.text = value.ToString();
	}

	public void ShowSpinScore()
	{
		SpinScore.SetActive(true);
	}

	public void HideSpinScore()
	{
		SpinScore.SetActive(false);
	}

	public void SetSpinScore(int value)
	{
		SpinScoreText.text = value.ToString();
	}

	public void UpdateCredits(int credits)
	{
		CreditsText.text = credits.ToString();
	}

	public void UpdatePremiumCredits(int premiumCredits)
	{
		PremiumCreditsText.text = premiumCredits.ToString();
	}

	/// <summary>
	/// Fills the experience bar with the character's experience toward the next level. For
	/// example, 250 of 500 fills half the width.
	/// </summary>
	public void UpdateExperience()
	{
		NorriTra.Character character = GameInfo.CurrentCharacter;
		ExperienceBar.localScale = new Vector3(Mathf.Lerp(0f, experienceBarWidth, ((float)character.CurrentExp / (float)character.ExpForUpgrade[character.CurrentLevel - 1])), ExperienceBar.localScale.y, ExperienceBar.localScale.z);
		LevelText.text = character.CurrentLevel.ToString();
	}

	/// <summary>
	/// The level-up effect grows for two seconds, then goes away.
	/// </summary>
	public void ShowLevelUp()
	{
		LevelUpEffect.Play();
		CancelInvoke("HideLevelUp");
		Invoke("HideLevelUp", 2f);
	}

	private void HideLevelUp()
	{
		LevelUpEffect.Stop();
	}

	#endregion

	#region ---------------- WINDOWS -------------------- //

	public void ShowPauseMenu()
	{
		PauseMenu.SetActive(true);

		GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
		GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
	}

	public void HidePauseMenu()
	{
		PauseMenu.SetActive(false);
	}

	/// <summary>
	/// The driver is dead: the game over box drops from the top bar. A vehicle the player does not
	/// own yet is offered in it, if there is one.
	/// </summary>
	public void ShowDeadWindow()
	{
		GameInfo.CurrentWindow = Enums.Window.Dead;

		NorriTra.Vehicle vehicle = PlayerProgression.Vehicles.Find(x => !x.Bought);
		GameEvents.instance.VehicleToBuy = vehicle;
		GameOverBox.transform.FindChild("NotBoughtVehicle").gameObject.SetActive(vehicle != null);
		GameOverBox.SetActive(true);

		ButtonHandler_inGame.Instance.RefreshButtons();
	}

	/// <summary>
	/// The offered vehicle is bought, so its buy button goes away.
	/// </summary>
	public void VehicleBought(Transform panel)
	{
		panel.FindChild("buy-button").gameObject.SetActive(false);
		UpdateCredits(PlayerProgression.Credits);
		UpdatePremiumCredits(PlayerProgression.PremiumCredits);
	}

	/// <summary>
	/// Shows the level's result: its time, a new record (not on the first clear, which is always
	/// one), the objectives done and the rewards.
	/// </summary>
	public void ShowVictoryWindow(int objectivesCompleted, List<Objective> objectives, bool newRecord, bool firstTime)
	{
		VictoryPanel.transform.FindChild("Time Text").GetComponent<TextMesh>().text = BellariaUtils.GetClockFormat(GameManager.AscendingTimer, Enums.ClockFormat.Basic);
		VictoryPanel.transform.FindChild("New Record").gameObject.SetActive(newRecord && !firstTime);
		VictoryPanel.transform.FindChild("Objectives Text").GetComponent<TextMesh>().text = objectivesCompleted + "/" + objectives.Count;
		ShowRewards(VictoryPanel.transform.FindChild("Rewards Container"));
		VictoryPanel.SetActive(true);

		GameSoundManager.instance.PlayVictoryWindow();
		ButtonHandler_inGame.Instance.RefreshButtons();
	}

	/// <summary>
	/// Fills a rewards container with the credits from tokens and the experience of this run.
	/// </summary>
	public void ShowRewards(Transform container)
	{
		container.FindChild("Credits Text").GetComponent<TextMesh>().text = GameEvents.instance.TokenCount.ToString();
		container.FindChild("Experience Text").GetComponent<TextMesh>().text = GameEvents.instance.ExperienceCount.ToString();
		container.gameObject.SetActive(true);
	}

	/// <summary>
	/// A restart refused for lack of fuel.
	/// </summary>
	public void OutOfFuel()
	{
		PauseMenu.SetActive(false);
		VictoryPanel.SetActive(false);
		OutOfFuelPanel.SetActive(true);
		ButtonHandler_inGame.Instance.RefreshButtons();
	}

	public void ShowShop()
	{
		// PreviousWindow must be set before CurrentWindow is overwritten, so HideShop can return.
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.Shop;
		ShopPanel.SetActive(true);
		ButtonHandler_inGame.Instance.RefreshButtons();
	}

	public void HideShop()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		ShopPanel.SetActive(false);
	}

	public void ShowPurchaseFailedDialog()
	{
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
		GameInfo.CurrentWindow = Enums.Window.IapFail;
		PurchaseFailedDialog.SetActive(true);
		ButtonHandler_inGame.Instance.RefreshButtons();
	}

	public void HidePurchaseFailDialog()
	{
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		PurchaseFailedDialog.SetActive(false);
	}

	public void SetLoadingMask(bool show, string textKey)
	{
		// The key is set before the mask is activated, so the text shows the new message.
		LoadingMask.transform.FindChild("Text").GetComponent<Translatable>().Key = textKey;
		LoadingMask.SetActive(show);
	}

	#endregion
}
