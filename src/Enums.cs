/*
 * Declares the enumerations shared across the game: windows, scenes, episodes, vehicles, upgrades,
 * items, rewards, sprite layering, audio, achievements and settings. Most members take implicit
 * values that count up from zero in declaration order. Inserting or reordering members therefore
 * changes the integers that any code casting them sees, as GameInfo does when it casts
 * Episode.Hillbilly to an int. A few enums set explicit values for aliases, bit flags or spaced
 * codes.
 */
using UnityEngine;

namespace Enums
{
    public enum AndroidFamily
    {
        Two,
        Four
    }
    public enum BlockLength
    {
        Short,
        Medium,
        Long
    }
    public enum BlockType
    {
        Noise,
        Generated,
        Drawn
    }
    public enum ClockFormat
    {
        Basic,
        WatchClock,
        Casual
    }
    public enum CutScene
    {
        PreScene,
        AfterScene
    }
    public enum TutorialShopState
    {
        Tuning,
        FreakShop,
        Helmet,
        Done,
        /// <summary>
        /// TopSpeed and UpgradeSpeed are aliases for Tuning, so all three equal 0. A switch cannot
        /// have separate cases for them, and ToString on that value may return any of the three
        /// names.
        /// </summary>
        TopSpeed = Tuning,
        UpgradeSpeed = Tuning,
    }
    public enum ScoreBoardType
    {
        Normal,
        Endless
    }
    public enum ItemType
    {
        Consumable,
        Durable
    }
    public enum DeathType
    {
        TimeUp,
        Damage,
        Explode,
        BossLose
    }
    public enum BuyDialog
    {
        Car,
        Upgrade,
        FreakStuff
    }
    public enum Window
    {
        Splash,
        Start,
        EpisodeSelector,
        Garage,
        Characters,
        Signin,
        LevelPreview,
        Tuning,
        Game,
        Pause,
        Options,
        BuyDialog,
        Shop,
        Fuel,
        Retry,
        Result,
        Controls,
        Stats,
        Daily,
        UseGems,
        BuyGems,
        Rate,
        HowTo,
        Credits,
        QuitConfirmation,
        Dead,
        Victory,
        OutOfFuel,
        BossPreview,
        EndlessPreview,
        MainMenu,
        Events,
        Reward,
        IapFail
    }
    public enum Scene
    {
        Splash,
        Menu,
        Init,
        Preloader,
        Game,
        Daily,
        CutScene
    }
    public enum Tab
    {
        Car,
        Character,
        FreakStuff
    }
    public enum GameMode
    {
        Normal,
        Challenge,
        Boss
    }

    public enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum TimeScale
    {
        Slow,
        Normal
    }

    /// <summary>
    /// Values run from Background = 0 up to Foreground = 15 in declaration order. Adding a layer in
    /// the middle renumbers every later layer.
    /// </summary>
    public enum SpriteLayer
    {
        Background,
        StuffBehindRoad,
        Coins,
        Road,
        StuffFrontOfRoad,
        RoadActiveObjects,
        StuffBehindBoss,
        BossBody,
        BossCar,
        StuffFrontOfBoss,
        StuffBehindPlayer,
        PlayerBody,
        PlayerCar,
        StuffFrontOfPlayer,
        RoadForegroundStaticObjects,
        Foreground
    }
    public enum Character
    {
        Dude,
        Dude2,
        Dude3
    }

    public enum Reward
    {
        Vehicle,
        Character,
        Credits,
            PremiumCredits,
            Ticket,
            Spring,
            Booster,
        Gas
    }

    public enum Vehicle
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
        Eighth,
        Ninth
    }
    public enum CarType
    {
        RearWheelDrive,
        FourWheelDrive,
        SixWheelDrive
    }
    public enum CarUpgrade
    {
        TopSpeed,
        Spin,
        Suspension,
        Tires
    }
    public enum Episode
    {
        Prologue,
        Hillbilly,
        Ghetto,
        Scifi,
        Communism,
        Escobar,
        FreakCircus,
        /// <summary>
        /// Menu is an alias for Prologue (0), so the two cannot be told apart at run time.
        /// Hillbilly is 1, the value GameInfo.Init stores as the starting episode.
        /// </summary>
        Menu = Prologue
    }
    /// <summary>
    /// None takes 0, so each named boss has the same integer as the Episode member of the same
    /// name. For example, Hillbilly is 1 in both enums and FreakCircus is 6.
    /// </summary>
    public enum Boss
    {
        None,
        Hillbilly,
        Ghetto,
        Scifi,
        Communism,
        Escobar,
        FreakCircus,
    }
    public enum FreakItem
    {
        Helmet,
        GhostCar,
        PowerGrip ,
        Boost,
        Magnet,
        Spring,
        ballon,
        ExtraTime
    }
    public enum GUIPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
    public enum TutorialArrows
    {
        BrakeSpin,
        GasSpin
    }
    
    // Tab index in options window
    public enum OptionsTab
    {
        Options,
        Services,
        Credits
    }
    public enum StatsTab
    {
        Achievements,
        Stats
    }
    public enum ScrollDirection
    {
        Horizontal,
        Vertical
    }
    public enum GraphicsQuality
    {
        HD,
        SD,
    }
    public enum Language
    {
        /// <summary>
        /// Auto is 0, so it is the default value of any Language field.
        /// </summary>
        Auto,
        English,
        Finnish,
        Spanish,
        Russian,
        Italy,
        Chinese,
        Korean
    }
    public enum Objective
    {
        None,
        Completed,
        FastTime,
        NoDamage,
        BallSackCount
    }
    /// <summary>
    /// First, Second, Third, Fourth and Fifth are 1, 2, 4, 8 and 16, single bits that can be
    /// combined with |. For example, First | Third is 5 and all five together are 31. The enum has
    /// no Flags attribute, so ToString on a combination such as 5 prints the number.
    /// </summary>
    public enum ObjectivesCompleted
    {
        None,
        First,
        Second,
        Third = 4,
        Fourth = 8,
        Fifth = 16
    }
    /// <summary>
    /// Each length is a power of two and double the one before: 32768 (2^15), 65536 (2^16) and
    /// 131072 (2^17).
    /// </summary>
    public enum TerrainLength
    {
        Short = 32768,
        Medium = 65536,
        Long = 131072
    }
    public enum UISounds
    {
        Default,
        Tab,
        Curtain,
        CashRegister,
        CheckpointChing,
        UpgradeSound,
        Gasoline,
        Splitter,
        Jingle,
        CheckpointJingle
    }
    public enum Achievement
    {
        FrontFlip,
        BackFlip,
        MetersTravelled,
        AirTime,
        Deaths,
        UseBoost,
        TakeHit,
        LevelStar,
        MaxUpgrade,
        BuyFreakStuff,
        CharacterCount,
        ChargeCount,
        MaxLevelCount,
    }
    public enum CreditType
    {
        All,
        Credits,
        PremiumCredits
    }
    public enum NotificationType
    {
        /// <summary>
        /// The values are spaced by 100, from 100 to 400. None of them is 0, so
        /// default(NotificationType) matches no member.
        /// </summary>
        DailyChallenge = 100,
        Refilled = 200,
        BossAvailable = 300,
        LongTimeNoSee = 400
    }
}
