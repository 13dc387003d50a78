/*
 * Exercises the main menu and the windows it opens: the first launch through the prologue and its
 * starter reward, the Back key and exit dialog, the garage, tuning upgrades, the character panel,
 * the Freak tab of tuning, the shop tutorial, remote-key navigation with the on-screen finger, and
 * the out-of-coins offer. Each test sets the PlayerProgression fields it needs once the menu is
 * open, then taps UI paths or sends keys through Host and checks GameInfo.CurrentWindow and the
 * currencies after each step. Restart keeps the PlayerPrefs folder, which is how the tests see
 * what was saved.
 */
using UnityEngine;
using Xunit;

public class MenuTests : MenuSceneTest
{
    /// <summary>
    /// Path prefix for the car upgrade cells on tuning's first tab; Freak is the prefix for the
    /// third tab's item cells.
    /// </summary>
    const string Tuning = "Tuning Panel/Tabs/Tab 1 Content/";
    const string Freak = "Tuning Panel/Tabs/Tab 3 Content/Target/";

    // Back waits two seconds after the menu loads.
    static void OpenMainMenuWithBack()
    {
        OpenMainMenu();
        Host.Run(2f);
    }

    static void OpenTuning()
    {
        // With the shop tutorial marked done, the car button opens plain tuning rather than the
        // guided sequence the shop tutorial test drives.
        PlayerProgression.ShopTutorialCompleted = true;
        Tap("MainMenu Panel/Garage Button");
        Tap("Garage Panel/Car_Button");
    }

    [Fact]
    public void FirstLaunchPlayTakesThePrologueWhoseEndGivesTheStarterPackOnceAndLaterRunsOpenTheMainMenu()
    {
        // A fresh program starts from the splash scene; 2.2 s and two frames bring up the Start
        // window, where Return plays.
        Host.LoadScene((int)Enums.Scene.Splash);
        Host.Run(2.2f);
        Host.Step(2);
        Assert.Equal(Enums.Window.Start, GameInfo.CurrentWindow);
        Host.Key(KeyCode.Return);
        // Unlike StepTo this loop has no frame limit; it runs until the preloader is loaded, with
        // the game scene queued next and the prologue as the current episode.
        while (Application.loadedLevel != (int)Enums.Scene.Preloader)
            Host.Step();
        Assert.Equal(Enums.Scene.Game, GameInfo.NextScene);
        Assert.True(GameInfo.Tutorial);
        Assert.Equal(Enums.Episode.Prologue, GameInfo.CurrentEpisodeData.Code);

        // The prologue's end, in the game scene, marks it done and brings the menu back.
        PlayerProgression.TutorialCompleted = true;
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(2);
        // With the prologue done, the Reward window comes first; its Play Button pays 5000 coins
        // and 100 premium credits, and the sign-in board follows.
        Assert.Equal(Enums.Window.Reward, GameInfo.CurrentWindow);
        Tap("Reward Panel/Play Button");
        Tap("Sign in Panel/Close Button");
        Assert.False(UIManagerMenu.instance.RewardDialog.activeSelf);
        Assert.Equal(5000, PlayerProgression.Credits);
        Assert.Equal(100, PlayerProgression.PremiumCredits);

        // After a restart with the same PlayerPrefs the reward is not shown again: Return and the
        // sign-in close lead straight to the main menu, outside the tutorial.
        Restart();
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        Host.Key(KeyCode.Return);
        Tap("Sign in Panel/Close Button");
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
        Assert.False(GameInfo.Tutorial);
    }

    [Fact]
    public void ButtonsAndBackOpenAndCloseWindowsAndTheExitDialogAsksTheSdk()
    {
        OpenMainMenuWithBack();
        Tap("Top Bar/Top Right Container/Options Button");
        Assert.Equal(Enums.Window.Options, GameInfo.CurrentWindow);
        // Escape closes the options panel here; from the main menu itself it opens the quit
        // confirmation.
        Host.Key(KeyCode.Escape);
        Assert.False(UIManagerMenu.instance.OptionsPanel.activeSelf);
        Tap("MainMenu Panel/Character_button/button");
        Assert.Equal(Enums.Window.Characters, GameInfo.CurrentWindow);
        Tap("Character Panel/Close Button");
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);

        Host.Key(KeyCode.Escape);
        Assert.Equal(Enums.Window.QuitConfirmation, GameInfo.CurrentWindow);
        Tap("Exit Confirmation Dialog/Cancel Button");
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
        Host.Key(KeyCode.Escape);
        // A confirmed exit answer from the platform sets Host.QuitRequested; PlatformTests covers
        // the cancelled answer.
        AndroidJavaClass.ExitAnswersConfirmed = true;
        Tap("Exit Confirmation Dialog/Okay Button");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void GarageBuysACarWhenItCanPayAndChoosesIt()
    {
        OpenMainMenu();
        Tap("MainMenu Panel/Garage Button");
        Tap("Garage Panel/Next Car Button");
        // Next Car centres the second vehicle, priced 125, and makes it GameInfo's current vehicle
        // though it is not bought.
        Assert.Equal(Enums.Vehicle.Second, GameInfo.CurrentVehicle.GetID());
        Assert.Equal("125", Text("Garage Panel/Car Holder/Car 2/Price Tag/Price Text"));

        // Short of premium credits: the shop.
        Tap("Garage Panel/Car_Button");
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        Assert.False(PlayerProgression.Vehicles[1].Bought);
        Tap("Shop Panel/Close Button");

        // A tap on the centred car buys it, the next chooses it.
        PlayerProgression.PremiumCredits = 200;
        Tap("Garage Panel/Car Holder/Car 2");
        Assert.True(PlayerProgression.Vehicles[1].Bought);
        // 200 - 125 = 75 premium credits after the purchase; the second tap sets LastActiveVehicle
        // to index 1 and opens tuning.
        Assert.Equal(75, PlayerProgression.PremiumCredits);
        Tap("Garage Panel/Car Holder/Car 2");
        Assert.Equal(1, PlayerProgression.LastActiveVehicle);
        Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
    }

    [Fact]
    public void TuningUpgradesChargeThePriceAndRaiseTheLevelUpToTheMaxUpgradeSkill()
    {
        OpenMainMenu();
        NorriTra.Vehicle car = PlayerProgression.Vehicles[0];
        // With the other three upgrades at 7, top speed is the only one left, so MaxUpgrade turns
        // true once it reaches 7.
        car.SpinUpgrades = car.SuspensionUpgrades = car.TireUpgrades = 7;
        PlayerProgression.Credits = 50000;
        PlayerProgression.PremiumCredits = 20;
        OpenTuning();
        Tap(Tuning + "Top Speed Cell");
        // From level 1 one tap costs 5000 credits, 50000 to 45000, and the cell then prices level
        // 3 at 7500.
        Assert.Equal(2, car.TopSpeedUpgrades);
        Assert.Equal(45000, PlayerProgression.Credits);
        Assert.Equal("7500", Text(Tuning + "Top Speed Cell/Price Tag/Price Text"));

        // Levels 3 to 6 for credits, 7 for premium credits.
        for (int i = 0; i < 5; i++)
            Tap(Tuning + "Top Speed Cell");
        // Levels 3 to 6 use up exactly the 45000 credits left and level 7 the 20 premium credits;
        // at the top the skill star turns white and the cell's collider is off, so it takes no
        // more taps.
        Assert.True(car.MaxUpgrade);
        Assert.Equal(0, PlayerProgression.Credits + PlayerProgression.PremiumCredits);
        Assert.Equal(Color.white, GameObject.Find("Tuning Panel/Skill_panel/star").GetComponent<SpriteRenderer>().color);
        Assert.False(GameObject.Find(Tuning + "Top Speed Cell").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void CharactersAreBrowsedBoughtByTheirCardChosenAndLevelled()
    {
        OpenMainMenu();
        PlayerProgression.PremiumCredits = 600;
        // The owned count is read first, so the checks work from whatever the start-up state
        // holds.
        int owned = PlayerProgression.Stats.CharacterCount;
        Tap("MainMenu Panel/Character_button/button");
        Tap("Character Panel/Character Change/Change Button/RightArrow");
        Assert.Equal(Enums.Character.Dude2, GameInfo.CurrentCharacter.ID);
        // Tapping the second driver's card buys it: 600 - 200 = 400 premium credits and one more
        // owned.
        Tap("Character Panel/Characters/Character 2");
        Assert.True(PlayerProgression.Characters[1].Bought);
        Assert.Equal(400, PlayerProgression.PremiumCredits);
        Assert.Equal(owned + 1, PlayerProgression.Stats.CharacterCount);

        PlayerProgression.Credits = 2000;
        // Level 2 costs all 2000 credits; Choose then makes driver index 1 the active one and
        // returns to the main menu.
        Tap("Character Panel/Upgrade_credit");
        Assert.Equal(2, GameInfo.CurrentCharacter.CurrentLevel);
        Assert.Equal(0, PlayerProgression.Credits);
        Tap("Character Panel/Character Info/Choose Button");
        Assert.Equal(1, PlayerProgression.LastActiveCharacter);
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);

        // The choose button buys a driver not yet owned.
        Tap("MainMenu Panel/Character_button/button");
        Tap("Character Panel/Character Change/Change Button/RightArrow");
        Assert.Equal(Enums.Character.Dude3, GameInfo.CurrentCharacter.ID);
        Tap("Character Panel/Character Info/Choose Button");
        Assert.True(PlayerProgression.Characters[2].Bought);
        Assert.Equal(owned + 2, PlayerProgression.Stats.CharacterCount);
    }

    [Fact]
    public void FreakShopBuysItemsForTheNextRunsAndSendsToTheShopWhenShort()
    {
        OpenMainMenu();
        OpenTuning();
        Tap("Tuning Panel/Tabs/Tab 3");
        PlayerProgression.Credits = 2000;
        // A helmet and two springs cost 1500 of the 2000 credits; the spring cell counts 2 of 5,
        // and once the count is 5 a tap charges nothing.
        Tap(Freak + "Helmet Cell");
        Tap(Freak + "Spring Cell");
        Tap(Freak + "Spring Cell");
        Assert.True(GameInfo.HelmetEnabled);
        Assert.True(GameInfo.SpringEnabled);
        Assert.Equal("2/5", Text(Freak + "Spring Cell/Count Text"));
        Assert.Equal(500, PlayerProgression.Credits);
        GameInfo.SpringCount = 5;
        Tap(Freak + "Spring Cell");
        Assert.Equal(500, PlayerProgression.Credits);

        // The 500 credits left do not buy the magnet, so it stays off and the shop opens with
        // tuning kept as the previous window.
        Tap(Freak + "Magnet Cell");
        Assert.False(GameInfo.MagnetEnabled);
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        Assert.Equal(Enums.Window.Tuning, GameInfo.PreviousWindow);
    }

    [Fact]
    public void ShopTutorialUpgradesTopSpeedOpensTheFreakShopBuysAHelmetAndPays()
    {
        OpenMainMenu();
        PlayerProgression.Credits = 500;
        Tap("MainMenu Panel/Garage Button");
        // Without ShopTutorialCompleted the car button starts the shop tutorial, which disables
        // the menu's button handler while it runs.
        Tap("Garage Panel/Car_Button");
        Assert.False(ButtonHandler_inMenu.Instance.enabled);
        // Three Returns, half a second apart, take the tutorial through a top speed upgrade and a
        // helmet, ending on 0 credits and 20 premium credits, with the flag saved as TRUE and the
        // handler on again.
        for (int i = 0; i < 3; i++)
        {
            Host.Key(KeyCode.Return);
            Host.Run(0.5f);
        }
        Assert.Equal(2, PlayerProgression.Vehicles[0].TopSpeedUpgrades);
        Assert.True(GameInfo.HelmetEnabled);
        Assert.Equal(0, PlayerProgression.Credits);
        Assert.Equal(20, PlayerProgression.PremiumCredits);
        Assert.Equal("TRUE", PlayerPrefs.GetString("SHOP_TUTORIAL_COMPLETED"));
        Assert.True(ButtonHandler_inMenu.Instance.enabled);
    }

    [Fact]
    public void RemoteArrowsMoveTheFingerEnterPressesAndBackReturns()
    {
        // Built by hand instead of OpenMainMenu so that each step is a key; both tutorials are
        // done, and 125 premium credits match the second car's price.
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        PlayerProgression.TutorialCompleted = true;
        PlayerProgression.ShopTutorialCompleted = true;
        PlayerProgression.PremiumCredits = 125;
        Host.Key(KeyCode.Return);
        Host.Run(2f);
        // The 2 s run lets Escape act; after it the finger rests on the map's Next Button.
        Host.Key(KeyCode.Escape);
        Transform finger = GameObject.Find("Finger").transform;
        Assert.Equal(GameObject.Find("Bottom Bar/Next Button").transform.position, finger.position);
        // Left moves the finger to the garage button, and Return presses what the finger is on.
        Host.Key(KeyCode.LeftArrow);
        Host.Run(0.1f);
        Assert.Equal(GameObject.Find("MainMenu Panel/Garage Button").transform.position, finger.position);
        Host.Key(KeyCode.Return);
        Host.Run(0.1f);
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);

        // On the car button, right shows the next car; Enter buys it, then chooses it.
        foreach (KeyCode key in new[] { KeyCode.RightArrow, KeyCode.Return, KeyCode.Return })
        {
            Host.Key(key);
            Host.Run(0.1f);
        }
        Assert.True(PlayerProgression.Vehicles[1].Bought);
        Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
        Assert.Equal(1, PlayerProgression.LastActiveVehicle);
        // Two Escapes back out of tuning and the garage to the main menu.
        Host.Key(KeyCode.Escape);
        Host.Key(KeyCode.Escape);
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
    }

    [Fact]
    public void ShortOfCoinsOffersAGemAThousandCoinsAtLeastTenAndShortOfGemsOpensTheShop()
    {
        OpenMainMenu();
        PlayerProgression.Vehicles[0].TopSpeedUpgrades = 5;
        PlayerProgression.Credits = 1000;
        OpenTuning();
        // With 1000 credits the next spin level is 4000 short; a gem per thousand would make 4, so
        // the offer is the floor of 10, and spin stays at 1.
        Tap(Tuning + "Spin Cell");
        Assert.Equal(Enums.Window.UseGems, GameInfo.CurrentWindow);
        Assert.Equal(1, PlayerProgression.Vehicles[0].SpinUpgrades);
        Assert.Contains("4000", Text("Out Of Coins Dialog/Coin Missing Text"));
        Assert.Equal("10", Text("Out Of Coins Dialog/Gem Amount Text"));
        Tap("Out Of Coins Dialog/Close Button");
        Tap(Tuning + "Top Speed Cell");
        // Top speed's next level is short by more, so its offer of 14 gems is above the floor; the
        // credits stay at 1000.
        Assert.Equal("14", Text("Out Of Coins Dialog/Gem Amount Text"));
        Assert.Equal(1000, PlayerProgression.Credits);

        Tap("Out Of Coins Dialog/Close Button");
        Tap("Bottom Bar/Previous Button");
        Tap("Bottom Bar/Previous Button");
        Tap("MainMenu Panel/Character_button/button");
        // The character's premium upgrade, short of premium credits, opens the shop and leaves the
        // level at 1.
        Tap("Character Panel/Upgrade_premium_credit");
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        Assert.Equal(1, GameInfo.CurrentCharacter.CurrentLevel);
    }
}
