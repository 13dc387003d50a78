// The session's menu part: the splash boots to the main menu, then a car is bought or chosen in the
// garage, a part is upgraded in tuning and a checkpoint's level dialog is opened on the map, each
// printing what changed. It ends on the map.
using UnityEngine;

public static class MenuSession
{
    public static void Run()
    {
        Host.LoadScene((int)Enums.Scene.Splash);
        Host.Run(2.2f);
        Host.Step(2);
        Scenes.Print("Menu: " + GameInfo.CurrentWindow + " screen, Play pressed");
        Host.Key(KeyCode.Return);
        if (GameInfo.Tutorial)
        {
            while (Application.loadedLevel != (int)Enums.Scene.Preloader)
            {
                Host.Step();
            }
            Scenes.Print("Menu: a first launch plays the " + GameInfo.CurrentEpisodeData.Code + " tutorial first (next scene " + GameInfo.NextScene + ")");
            // The prologue is the game scene's; its end marks it done and brings the menu back.
            GameInfo.Tutorial = false;
            PlayerProgression.TutorialCompleted = true;
            Host.LoadScene((int)Enums.Scene.Menu);
            Host.Step(2);
            Scenes.Print("Menu: back from the prologue, the starter pack gives " + Money());
            Tap("Reward Panel/Play Button");
        }
        Host.Run(2f);
        if (GameInfo.CurrentWindow == Enums.Window.Signin)
        {
            Host.Key(KeyCode.Escape);
        }
        Scenes.Print("Menu: " + GameInfo.CurrentWindow + " with " + Money() + ", car " + GameInfo.CurrentVehicle.GetID());

        Garage();
        Tuning();

        Tap("Bottom Bar/Next Button");
        Host.Run(6f);
        Tap("Episode Panel/Map Holder/Episode 1/Checkpoint 1");
        Host.Step();
        Scenes.Print("Map: " + GameInfo.CurrentWindow + " of episode " + GameInfo.CurrentEpisode + " checkpoint " + GameInfo.CurrentCheckpoint
            + ", fuel cost " + Text("Level Panel/Play Button/Play Checkpoint Sprite/Fuel Cost Text") + " of " + BellariaUtils.GetFuelText());
        Tap("Level Panel/Close Button");
        Scenes.Print("Map: level dialog closed, " + GameInfo.CurrentWindow);
    }

    // The second car, bought when the premium credits reach, else the first one; a tap on the
    // centred car buys it, the next chooses it for tuning.
    static void Garage()
    {
        Tap("MainMenu Panel/Garage Button");
        Tap("Garage Panel/Next Car Button");
        NorriTra.Vehicle car = GameInfo.CurrentVehicle;
        Scenes.Print("Garage: " + car.GetID() + " car, " + (car.Bought ? "owned" : "priced " + car.BasePrice + " " + car.CreditType));
        int premiumCredits = PlayerProgression.PremiumCredits;
        Tap("Garage Panel/Car Holder/Car 2");
        if (GameInfo.CurrentWindow == Enums.Window.Shop)
        {
            Scenes.Print("Garage: refused with " + premiumCredits + " premium credits, the shop opens; closed");
            Tap("Shop Panel/Close Button");
            Tap("Garage Panel/Previous Car Button");
            Tap("Garage Panel/Car Holder/Car 1");
        }
        else if (GameInfo.CurrentWindow == Enums.Window.Garage)
        {
            Scenes.Print("Garage: bought, premium credits " + premiumCredits + " -> " + PlayerProgression.PremiumCredits);
            Tap("Garage Panel/Car Holder/Car 2");
        }
        Scenes.Print("Garage: chose car " + PlayerProgression.LastActiveVehicle + " (" + GameInfo.CurrentVehicle.GetID() + "), " + GameInfo.CurrentWindow);
    }

    // The shop tutorial on the first visit, then a spin upgrade; short of coins, gems pay the
    // missing ones as the out-of-coins dialog offers.
    static void Tuning()
    {
        NorriTra.Vehicle car = GameInfo.CurrentVehicle;
        if (!PlayerProgression.ShopTutorialCompleted)
        {
            Tap("Tuning Panel/Tabs/Tab 1 Content/Top Speed Cell");
            Tap("Tuning Panel/Tabs/Tab 3");
            Tap("Tuning Panel/Tabs/Tab 3 Content/Target/Helmet Cell");
            if (GameInfo.CurrentWindow == Enums.Window.Shop)
            {
                Tap("Shop Panel/Close Button");
            }
            Scenes.Print("Tuning: shop tutorial done, top speed level " + car.TopSpeedUpgrades + ", helmet " + GameInfo.HelmetEnabled + ", " + Money());
            Tap("Tuning Panel/Tabs/Tab 1");
        }

        int level = car.SpinUpgrades;
        int credits = PlayerProgression.Credits;
        Tap("Tuning Panel/Tabs/Tab 1 Content/Spin Cell");
        if (GameInfo.CurrentWindow == Enums.Window.UseGems)
        {
            Scenes.Print("Tuning: spin refused, " + Text("Out Of Coins Dialog/Coin Missing Text") + " for " + Text("Out Of Coins Dialog/Gem Amount Text") + " gems");
            Tap("Out Of Coins Dialog/Use Gems Button");
            if (GameInfo.CurrentWindow == Enums.Window.BuyGems)
            {
                Scenes.Print("Tuning: too few gems, the buy-more-gems dialog opens; closed");
                Tap("Buy More Gems Dialog/Close Button");
                return;
            }
            Scenes.Print("Tuning: gems paid the missing coins, " + Money());
            credits = PlayerProgression.Credits;
            Tap("Tuning Panel/Tabs/Tab 1 Content/Spin Cell");
        }
        Scenes.Print("Tuning: spin level " + level + " -> " + car.SpinUpgrades + ", credits " + credits + " -> " + PlayerProgression.Credits);
    }

    static string Money()
    {
        return PlayerProgression.Credits + " credits and " + PlayerProgression.PremiumCredits + " premium credits";
    }

    static void Tap(string path)
    {
        Host.Tap(GameObject.Find(path));
        Host.Step();
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextMesh>().text;
    }
}
