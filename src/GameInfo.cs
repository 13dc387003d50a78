/*
 * Holds the game's session state in static members that any scene can read and write: navigation
 * targets, mode flags, the chosen vehicle and character, episode and checkpoint progress, and
 * audio settings. Init must run after PlayerProgression is loaded, because it picks the current
 * vehicle and character from it and starts achievement tracking. The freak item toggles and counts
 * are not stored here. They forward to the item objects returned by BellariaUtils.GetFreakItem, so
 * every caller shares the same state. The SFX and music flags are cached here and written through
 * to stored options on each set.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <para>GameInfo stores game's current settings under static variables. 
/// It is mainly used to find the chosen car and character, but there are few other options as well. 
/// The usage of the different settings is quite straight forward.
/// There are just couple of variables you need to be aware of:</para>
/// <b> - bool Tutorial </b>
///		Whether the tutorial is running or not
/// <b> - int CurrentEpisode </b>
///		Which episode is currently played
/// <b> - int CurrentCheckpoint </b>
///		Which checkpoint is the player now trying to reach
/// <b> - int CurrentFuelCost </b>
///		How much fuel is required to complete the current episode
/// <b> - bool FullTank </b>
///		Whether the user bought a full tank
/// </summary>
public static class GameInfo
{
    public static GameObject CarPrefab;
    public static GameObject GarageSlot;
    public static bool FullTank = false;

    private static bool _ghostEnabled = false;
    /// <summary>
    /// Navigation state for scenes and windows. All four start at Splash, before any transition has
    /// happened.
    /// </summary>
    public static Enums.Scene NextScene = Enums.Scene.Splash;
    public static Enums.Window NextWindow = Enums.Window.Splash;
    public static Enums.Window CurrentWindow = Enums.Window.Splash;
    public static Enums.Window PreviousWindow = Enums.Window.Splash;
    public static Enums.Tab CurrentTab = Enums.Tab.Car;
    
    public static Enums.GameMode CurrentGameMode = Enums.GameMode.Normal;
    public static Enums.AndroidFamily AndroidFamily;
    public static Enums.CutScene CutScene = Enums.CutScene.PreScene;
    public static Enums.TutorialShopState TutorialShop = Enums.TutorialShopState.Tuning;
    public static bool IsPaused = false;
    public static bool IsDead = false;

    private static bool _musicEnabled = true;
    private static bool _sfxEnabled = true;
    
    public static bool Debugging = false;
    public static bool ShowSignin = true;
    public static bool NeedShowCommitDialog = false;
    public static bool NaivePack = false;
    /// <summary>
    /// Fixed reward list built once when the class initializes and shared by every reader. It is a
    /// List, so code that adds or removes entries changes it for all later readers.
    /// </summary>
    public static List<SignReward> NaivePackRewards = new List<SignReward>()
    {
        { new SignReward(Enums.Reward.Credits, 5000) },
        { new SignReward(Enums.Reward.PremiumCredits, 100) },
        { new SignReward(Enums.Reward.Booster, 3) }
    };
    public static bool IsRetry = false;

    /// <summary>
    /// Sets the starting point to episode Hillbilly (value 1) and checkpoint 1, then restores the
    /// last active vehicle and character by index from PlayerProgression. The SFX and music flags
    /// are assigned to their backing fields rather than through the properties, so loading them
    /// does not write the options back.
    /// </summary>
    public static void Init()
    {
        CurrentEpisode = (int)Enums.Episode.Hillbilly;
        CurrentCheckpoint = 1;
       
        CurrentVehicle = PlayerProgression.Vehicles[PlayerProgression.LastActiveVehicle];
        CurrentCharacter = PlayerProgression.Characters[PlayerProgression.LastActiveCharacter];

        CurrentIapHandler = new MiIapHandler();

        AchievementManager.Init(PlayerProgression.Stats);

        _sfxEnabled = BellariaUtils.GetSFXEnabled();
        _musicEnabled = BellariaUtils.GetMusicEnabled();
    }

    // ---------------------------------------------------------------
    // Freak Stuff variables
    // ---------------------------------------------------------------
    public static float ExtraTime
    {
        // Gives 5 when the ExtraTime item is enabled and 0 otherwise, so the value can be added to
        // a time without checking the flag.
        get
        {
            if (ExtraTimeEnabled) return 5f;
            return 0f;
        }
    }
    public static string ExtraTimeText
    {
        get
        {
            // Localized label when the item is enabled, otherwise an empty string, mirroring
            // ExtraTime.
            if (ExtraTimeEnabled) return Translatable.GetTranslation("UI.ExtraTime", false);
            return string.Empty;
        }
    }
    /// <summary>
    /// Maps an item ID to the typed lookup of the matching shared item. Each of the eight FreakItem
    /// members has a case, so null comes back only for an integer cast to FreakItem outside 0 to 7.
    /// </summary>
    public static NorriTra.FreakItem GetFreakItem(Enums.FreakItem itemID)
    {
        switch (itemID)
        {
            case Enums.FreakItem.Boost: return BellariaUtils.GetFreakItem<NorriTra.Boost>();
            case Enums.FreakItem.GhostCar: return  BellariaUtils.GetFreakItem<NorriTra.GhostCar>();
            case Enums.FreakItem.Helmet: return BellariaUtils.GetFreakItem<NorriTra.Helmet>();
            case Enums.FreakItem.Magnet: return BellariaUtils.GetFreakItem<NorriTra.Magnet>();
            case Enums.FreakItem.PowerGrip: return BellariaUtils.GetFreakItem<NorriTra.PowerGrip>();
            case Enums.FreakItem.Spring: return BellariaUtils.GetFreakItem<NorriTra.Spring>();
                case Enums.FreakItem.ballon: return BellariaUtils.GetFreakItem<NorriTra.Ballon>();
                case Enums.FreakItem.ExtraTime: return BellariaUtils.GetFreakItem<NorriTra.ExtraTime>();
        }
        return null;
    }
    /// <summary>
    /// Each toggle reads and writes the Enabled flag of the shared item returned by
    /// BellariaUtils.GetFreakItem, not a field in this class. The _ghostEnabled field is never read
    /// by GhostEnabled.
    /// </summary>
    public static bool ExtraTimeEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.ExtraTime>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.ExtraTime>().Enabled = value;
        }
    }


    public static bool MagnetEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Magnet>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Magnet>().Enabled = value;
        }
    }

    public static bool BallonEnabled
    {
        get{ 
            return BellariaUtils.GetFreakItem<NorriTra.Ballon>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Ballon>().Enabled = value;
        }
    }


    public static bool GhostEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.GhostCar>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.GhostCar>().Enabled = value;
        }
    }

    public static bool BoostEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Boost>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Boost>().Enabled = value;
        }
    }

    public static bool HelmetEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Helmet>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Helmet>().Enabled = value;
        }
    }

    public static bool PowerGripEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.PowerGrip>().Enabled;
        }

        set
        {
            BellariaUtils.GetFreakItem<NorriTra.PowerGrip>().Enabled = value;
        }
    }

    // ---------------------------------------------------------------
    // Variables
    // ---------------------------------------------------------------
    public static bool SplashShown { get; set; }
    public static bool Tutorial { get; set; }
    public static bool StartShown { get; set; }
    public static bool BossBattle { get; set; }
    public static bool EndlessLevel { get; set; }
    /// <summary>
    /// Holds an Episode value as an int, as Init sets it from Enums.Episode.Hillbilly. Casting it
    /// back to Episode recovers the name.
    /// </summary>
    public static int CurrentEpisode { get; set; }
    public static int CurrentCheckpoint { get; set; }
    public static int CurrentFuelCost { get; set; }
    public static IapHandler CurrentIapHandler { get; set; }
    /// <summary>
    /// The boost count lives on the same Boost item object whose Enabled flag BoostEnabled toggles,
    /// so both properties read and write one shared state.
    /// </summary>
    public static int BoostCount {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Boost>().Count;
        }
        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Boost>().Count = value;
        }
    }
    public static bool SpringEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Spring>().Enabled;
        }
        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Spring>().Enabled = value;
        }
    }
    /// <summary>
    /// Like BoostCount, this is stored on the shared Spring item, next to the flag that
    /// SpringEnabled controls.
    /// </summary>
    public static int SpringCount
    {
        get
        {
            return BellariaUtils.GetFreakItem<NorriTra.Spring>().Count;
        }
        set
        {
            BellariaUtils.GetFreakItem<NorriTra.Spring>().Count = value;
        }
    }
    public static NorriTra.Episode CurrentEpisodeData { get; set; }
    public static CheckpointData CurrentCheckpointData { get; set; }
    public static CheckpointData ActiveCheckpoint { get; set; }
    public static float PreviousMapPosition { get; set; }
    public static NorriTra.Character CurrentCharacter { get; set; }
    public static NorriTra.Character previousCharacter { get; set; }
    public static NorriTra.Vehicle CurrentVehicle { get; set; }
    public static NorriTra.Vehicle PreviousVehicle { get; set; }
    public static System.DateTime TimeForFullTank { get; set; }
    public static bool AutomaticShare { get; set; }
    /// <summary>
    /// The getter returns only the cached field. The setter updates it and stores the string TRUE
    /// or FALSE under SFX_ENABLED, and the stored value is read back only in Init.
    /// </summary>
    public static bool SFXEnabled
    {
        get
        {
            return _sfxEnabled;
        }
        set
        {
            _sfxEnabled = value;
            if (value)
                BellariaUtils.SetOption("SFX_ENABLED", "TRUE");
            else
                BellariaUtils.SetOption("SFX_ENABLED", "FALSE");

        }
    }
    /// <summary>
    /// Same caching and write-through as SFXEnabled, using the MUSIC_ENABLED option.
    /// </summary>
    public static bool MusicEnabled
    {
        get
        {
            return _musicEnabled;
        }
        set
        {
            _musicEnabled = value;
            if (value)
                BellariaUtils.SetOption("MUSIC_ENABLED", "TRUE");
            else
                BellariaUtils.SetOption("MUSIC_ENABLED", "FALSE");
        }
    }
    /// <summary>
    /// The experience threshold is Level × 5000. At level 3 that is 15000 and
    /// ExpNeededForPreviousLevel gives 10000, so every level spans exactly 5000.
    /// </summary>
    public static int ExpNeededForNextLevel
    {
        get
        {
            return PlayerProgression.Level * 5 * 1000;
        }
    }
    /// <summary>
    /// At level 1 this is 0, the start of the experience range.
    /// </summary>
    public static int ExpNeededForPreviousLevel
    {
        get
        {
            return (PlayerProgression.Level - 1) * 5 * 1000;
        }
    }
    public static bool NotificationVisible { get; set; }
    /// <summary>
    /// Typed as Enums.Episode rather than Enums.Boss. The two enums give same-named members the
    /// same integers, so a cast between them keeps the name.
    /// </summary>
    public static Enums.Episode CurrentBoss { get; set; }
    public static DateTime BossAvailableDate { get; set; }
}
