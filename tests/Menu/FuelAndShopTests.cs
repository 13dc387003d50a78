/*
 * Drives the menu's fuel window, gem shop and out-of-coins dialog by taps, after setting the
 * clock, fuel and currency fields of PlayerProgression so each case starts from known numbers. No
 * purchase here is answered paid, so each gem order ends in the purchase-failed window, whose Use
 * Gems button leads back to the main menu. Ad answers go straight to the ad object as messages.
 */
using System;
using UnityEngine;
using Xunit;

public class FuelAndShopTests : MenuSceneTest
{
    /// <summary>
    /// Path prefix for the fuel window's offer cells; the refuel countdown labels and both
    /// full-tank offers hang under it.
    /// </summary>
    const string Offers = "Fuel Panel/Normal Fuel Content/";

    [Fact]
    public void TheTickRefuelsTheWindowCountsDownAndAFullTankLeftUnpaidShowsPurchaseFailed()
    {
        OpenMainMenu();
        // The next unit was due 30 s ago: the tick gives it, and the one after comes 4:30 later.
        PlayerProgression.Fuel = 7;
        PlayerProgression.LastRefuel = DateTime.Now.AddSeconds(-330);
        Tap("Top Bar/Top Left Container/Fuel Button");
        // The 1.5 s run lets the tick run and the window open, and the countdown moves off 4:30 to
        // about 4:28, so only its first three characters are checked.
        Host.Run(1.5f);
        Assert.Equal("8/10", Text(FuelText));
        Assert.StartsWith("4:2", Text(Offers + "ReFuel Time"));
        Assert.Equal("Next fuel in", Text(Offers + "ReFuel Time Description"));

        Tap(Offers + "Full Fuel");
        Host.Run(0.5f);
        // Left unpaid, the tank offer closes the fuel panel and the loading mask and keeps fuel at
        // the 8 the tick gave.
        Assert.Equal(Enums.Window.IapFail, GameInfo.CurrentWindow);
        Assert.False(UIManagerMenu.instance.FuelPanel.activeSelf);
        Assert.False(UIManagerMenu.instance.LoadingMask.activeSelf);
        Assert.Equal(8, PlayerProgression.Fuel);
        Tap("Purchase Failed Dialog/Use Gems Button");
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
    }

    // The fuel window hides the watch-ad button in this build; the ad's own answer still pays.
    [Fact]
    public void TheOneYuanTankWaitsForItsDayAndOnlyAFinishedAdFillsTheTank()
    {
        OpenMainMenu();
        PlayerProgression.Fuel = 2;
        // An hour ahead, the refresh time keeps this offer on its denied icon, and the tap stays
        // in the fuel window without a pay call on the bridge.
        PlayerProgression.NextOneYuanFullFuelRefreshTime = DateTime.Now.AddHours(1);
        Tap("Top Bar/Top Left Container/Fuel Button");
        Assert.NotNull(GameObject.Find(Offers + "OneYuan Full Fuel/Denied Icon"));
        Tap(Offers + "OneYuan Full Fuel");
        Assert.Equal(Enums.Window.Fuel, GameInfo.CurrentWindow);
        Assert.DoesNotContain("pay", AndroidJavaClass.Calls);

        // Only answer 204 fills the tank; after 203 fuel is still 2.
        ADManger.Instance.gameObject.SendMessage("ADCallBack", "203");
        Assert.Equal(2, PlayerProgression.Fuel);
        ADManger.Instance.gameObject.SendMessage("ADCallBack", "204");
        Assert.Equal("10/10", Text(FuelText));
    }

    [Fact]
    public void GemsLeftUnpaidFailCoinsCostGemsAndGemsPayTheMissingCoins()
    {
        OpenMainMenu();
        Tap("Top Bar/Top Right Container/Shop Button");
        Assert.Equal("6 CNY", Text("Shop Panel/Credits Holder/Gem 60/Credit Price Text"));
        Tap("Shop Panel/Credits Holder/Gem 60");
        // With no paid answer, the 60-gem order fails after half a second and credits neither gems
        // nor the purchased-currency count.
        Host.Run(0.5f);
        Assert.Equal(Enums.Window.IapFail, GameInfo.CurrentWindow);
        Assert.Equal(0, PlayerProgression.PremiumCredits);
        Assert.Equal(0, PlayerProgression.AmountOfPurchasedCurrency);
        Tap("Purchase Failed Dialog/Use Gems Button");

        // The 2000-coin pack costs 2 gems: 12 - 2 = 10 left.
        PlayerProgression.PremiumCredits = 12;
        Tap("Top Bar/Top Right Container/Shop Button");
        Tap("Shop Panel/Coins 2000");
        Assert.Equal("2000", Text("Top Bar/Top Right Container/Credits Text"));
        Assert.Equal("10", Text("Top Bar/Top Right Container/Premium Credits Text"));
        Tap("Shop Panel/Close Button");

        // The driver's next level costs 2000 coins: 1900 missing, offered for the least of 10 gems.
        PlayerProgression.Credits = 100;
        Tap("MainMenu Panel/Character_button/button");
        Tap("Character Panel/Upgrade_credit");
        Assert.Equal("10", Text("Out Of Coins Dialog/Gem Amount Text"));
        // Use Gems raises coins to the full price, 100 + 1900 = 2000, and spends all 10 gems.
        Tap("Out Of Coins Dialog/Use Gems Button");
        Assert.Equal(2000, PlayerProgression.Credits);
        Assert.Equal(0, PlayerProgression.PremiumCredits);
    }

    [Fact]
    public void ShortOfGemsNeitherCoinsNorTheMissingCoinsAreGiven()
    {
        OpenMainMenu();
        // One gem is below the pack's price of 2 and below the 10-gem offer for missing coins, so
        // neither is given and Use Gems opens the Buy More Gems dialog, which leads on to the
        // shop.
        PlayerProgression.PremiumCredits = 1;
        Tap("Top Bar/Top Right Container/Shop Button");
        Tap("Shop Panel/Coins 2000");
        Assert.Equal(0, PlayerProgression.Credits);
        Tap("Shop Panel/Close Button");

        Tap("MainMenu Panel/Character_button/button");
        Tap("Character Panel/Upgrade_credit");
        Tap("Out Of Coins Dialog/Use Gems Button");
        Assert.Equal(Enums.Window.BuyGems, GameInfo.CurrentWindow);
        Assert.Equal(new[] { 0, 1 }, new[] { PlayerProgression.Credits, PlayerProgression.PremiumCredits });
        Tap("Buy More Gems Dialog/Shop Button");
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
    }
}
