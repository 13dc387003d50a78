/*
 * Prepares the menu scene on wake and keeps player data and fuel up to date while the app runs. If
 * player progression is not yet initialized, it additively loads "InitScene", sets the current
 * window to Start, applies the frame cap, initializes the game and makes sure one curtain object
 * exists. On every wake it then frees unused assets, flags level notifications from unreclaimed
 * achievements, recomputes fuel and blocks the back button for two seconds. Pause, focus and quit
 * events save data or refresh fuel and the stats display.
 */
using UnityEngine;
using System;

public class MenuInit : MonoBehaviour
{
	/// <summary>
	/// Found lazily with FindObjectOfType on first access. It is searched for again whenever the
	/// cached reference compares equal to null, which includes a destroyed object under Unity's
	/// null check.
	/// </summary>
	private static MenuInit _instance;
	
	public static MenuInit instance
	{	
		
		get		
		{			
			if (_instance == null)			
			{				
				_instance = (MenuInit) FindObjectOfType(typeof(MenuInit));			
			}				
			return _instance;		
		}	
	}

	public GameObject CurtainPanelPrefab;
	private GameObject instantiatedCurtain;

	void Awake()
	{
		Translatable.Init();

		BellariaUtils.SetScreenSettings();

        if(PlayerProgression.Initialized)
		{
		}
		
		if (!PlayerProgression.Initialized)
		{
			Application.LoadLevelAdditive("InitScene");
            GameInfo.CurrentWindow = Enums.Window.Start;
			BellariaUtils.SetFrameCap();
			BellariaUtils.InitGame();
			
			// An existing curtain found by its tag is reused. The prefab is instantiated and
			// renamed only when no tagged curtain is found.
			GameObject curtainPanel = GameObject.FindGameObjectWithTag("Curtain Panel");
			
			if (curtainPanel == null)
			{
				curtainPanel = Instantiate(CurtainPanelPrefab) as GameObject;
				curtainPanel.name = "Curtain";
			}
        }
        // Unload unused assets beacuse we went out the game
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        // if unreclaimed achievements message receiving for notification inside level picker
        LevelNotification.needShrinking = AchievementManager.IsUnreclaimedAchievements;

        // Calculate fuel
		BellariaUtils.InitFuel(true);
		
		// The back button stays disabled until EnableButtons runs from the Invoke call below, two
		// seconds of scaled time later. Invoke finds the method by its name string, so renaming
		// EnableButtons would leave the button disabled.
		MenuEvents.instance.BackButtonDisabled = true;
		
		if(PlayerProgression.ShopTutorialCompleted)
		{
			Destroy(TutorialShopManager.instance.gameObject);
		}
		Invoke("EnableButtons", 2f);
	}
	
	private void EnableButtons()
	{
		MenuEvents.instance.BackButtonDisabled = false;
	}
	
	void OnApplicationQuit()
	{
		BellariaUtils.SavePlayerData();
	}

	void OnApplicationFocus(bool value)
	{
        Debug.Log("OnApplicationFocus: " + value);

		// Time to fuel
        if (DateTime.Now.CompareTo(GameInfo.TimeForFullTank) >= 0 && PlayerProgression.Fuel < PlayerProgression.MaxFuel)
		{
            // If the current time has reached the full-tank time and the tank is not full, fuel
            // jumps straight to the maximum. Otherwise InitFuel recalculates it. Either way the
            // stats are redrawn afterwards.
            PlayerProgression.Fuel = PlayerProgression.MaxFuel;
        }
        else
        {
            BellariaUtils.InitFuel(true);
        }

        UIManagerMenu.instance.UpdateStats();
	}
	
	void OnApplicationPause(bool pauseStatus)
    {
		// Player data is saved first, before any fuel change below. The fuel logic that follows is
		// the same as in OnApplicationFocus, so the two handlers must be kept in step.
		BellariaUtils.SavePlayerData();

	    Debug.Log("OnApplicationPause: " + pauseStatus);

		// Time to fuel
            if (DateTime.Now.CompareTo(GameInfo.TimeForFullTank) >= 0 && PlayerProgression.Fuel < PlayerProgression.MaxFuel)
            {
                PlayerProgression.Fuel = PlayerProgression.MaxFuel;
            }
            else
            {
                BellariaUtils.InitFuel(true);
            }

            UIManagerMenu.instance.UpdateStats();
	}
}
