/*
 * Covers rewards outside play: the gem-purchase achievement row with its three reclaimable tiers
 * and the stats tab, the seven-day sign-in board across restarts, and event bundles bought with
 * premium credits. BuyGemsPaid answers purchases paid, so each Gem 60 tap adds 60 premium credits
 * and one to the charge count. The sign-in tests move NextSignRefreshTime back and Restart so the
 * next start counts as a later day, with PlayerPrefs kept between starts.
 */
using System;
using UnityEngine;
using Xunit;

public class RewardsTests : MenuSceneTest
{
    /// <summary>
    /// Path of the gem-purchase row, Achievement Item12 in the holder.
    /// </summary>
    const string ChargeRow = "Stats Panel/Achievements Container/Achievements Holder/Achievement Item12/";

    /// <summary>
    /// Opens the shop for each purchase; each paid one adds 60 premium credits.
    /// </summary>
    static void BuyGemsPaid(int times)
    {
        AndroidJavaClass.PayAnswersPaid = true;
        for (int i = 0; i < times; i++)
        {
            Tap("Top Bar/Top Right Container/Shop Button");
            Tap("Shop Panel/Credits Holder/Gem 60");
        }
    }

    static void OpenAchievements()
    {
        Tap("MainMenu Panel/Top Left Container/Achievement Button");
        Host.Run(0.2f);
    }

    [Fact]
    public void APaidPurchaseMovesItsTierReclaimingPaysThePrizeAndTheStatsTabShowsTheTotals()
    {
        OpenMainMenu();
        BuyGemsPaid(1);
        Assert.Equal(1, PlayerProgression.Stats.ChargeCount);
        // The first paid purchase completes the row's first tier, and the notification box
        // announces it.
        Assert.Equal("New achievement unlocked!", Text("Notification Box/Message Text"));

        OpenAchievements();
        Assert.Equal("Buy gems 1 times|10|1/1", Text(ChargeRow + "Achievement Description Text") + "|" + Text(ChargeRow + "Reward") + "|" + Text(ChargeRow + "Progression/Progress Text"));
        Tap(ChargeRow + "Reclaim Button");
        Host.Run(0.2f);
        // Reclaiming adds the first tier's 10 to the 60 bought, 70; the button goes and the row
        // moves to 2 purchases for 15, with 1 of 2 done.
        Assert.Equal(70, PlayerProgression.PremiumCredits);
        Assert.Null(GameObject.Find(ChargeRow + "Reclaim Button"));
        Assert.Equal("Buy gems 2 times|15|1/2", Text(ChargeRow + "Achievement Description Text") + "|" + Text(ChargeRow + "Reward") + "|" + Text(ChargeRow + "Progression/Progress Text"));

        PlayerProgression.Stats.OverallGametime = 7507f;
        PlayerProgression.Stats.MetersTravelled = 1234.5f;
        PlayerProgression.Stats.BackFlips = 16;
        Tap("Stats Panel/Tab Container/Stats Tab Button");
        // 7507 s is 2 h (7200), 5 min (300) and 7 s; metres keep two decimals.
        Assert.Equal("2h 05m 07s", Text("Stats Panel/Stats Container/Overall Game Time Text"));
        Assert.Equal("1234.50 m", Text("Stats Panel/Stats Container/Meters Travelled Text"));
        Assert.Equal("16", Text("Stats Panel/Stats Container/Back Flips Text"));
    }

    [Fact]
    public void EachOfTheThreeTiersIsReclaimedOnceThenTheRowIsDone()
    {
        OpenMainMenu();
        BuyGemsPaid(3);
        OpenAchievements();
        // Three purchases fill all three tiers, so each reclaim brings the button back until the
        // third.
        for (int i = 0; i < 3; i++)
            Tap(ChargeRow + "Reclaim Button");
        // 180 bought plus prizes of 10, 15 and 20 makes 225; the finished row shows Done and the
        // third level sprite instead of its progress bar.
        Assert.Equal(180 + 10 + 15 + 20, PlayerProgression.PremiumCredits);
        Assert.Null(GameObject.Find(ChargeRow + "Reclaim Button"));
        Assert.NotNull(GameObject.Find(ChargeRow + "Done"));
        Assert.NotNull(GameObject.Find(ChargeRow + "Level Container/3rd Level Sprite"));
        Assert.Null(GameObject.Find(ChargeRow + "Progression"));
    }

    // A day later the game is started again; the seventh day ends the week and the eighth starts
    // it over. Sharing answers cancelled and gives nothing.
    [Fact]
    public void SigningInOnSevenDaysGivesTheWeeksRewardsThenStartsOver()
    {
        // Each pass is one day: Play opens the sign-in board, sign-in is tapped twice and share
        // once, and the day 7 totals show the second tap and the cancelled share add nothing.
        for (int day = 1; day <= 8; day++)
        {
            Host.LoadScene((int)Enums.Scene.Menu);
            Host.Step(3);
            PlayerProgression.TutorialCompleted = true;
            Tap("Curtain/Content/Play Button");
            Assert.Equal(Enums.Window.Signin, GameInfo.CurrentWindow);
            Tap("Sign in Panel/Reward Board/Sign in Button");
            Tap("Sign in Panel/Reward Board/Sign in Button");
            Tap("Sign in Panel/Friend Share Button");
            Assert.Equal(Enums.Window.Signin, GameInfo.CurrentWindow);
            if (day == 7)
            {
                // Totals after seven sign-ins: 70000 coins, 20 premium credits, 15 fuel, 2 boosts
                // and 1 spring, with day 7 checked on the board.
                Assert.Equal(new[] { 70000, 20, 15, 2, 1 }, new[] { PlayerProgression.Credits, PlayerProgression.PremiumCredits,
                    PlayerProgression.Fuel, GameInfo.BoostCount, GameInfo.SpringCount });
                Assert.NotNull(GameObject.Find("Sign in Panel/Reward Board/Day 7/check"));
            }
            if (day == 8)
                break;
            // A minute in the past, the refresh time makes the next start a new day without a
            // missed one.
            PlayerProgression.NextSignRefreshTime = DateTime.Now.AddMinutes(-1);
            Restart();
        }
        // Day 8 adds day 1's 10000 to the 70000, and the board is back on day 1.
        Assert.Equal(80000, PlayerProgression.Credits);
        Assert.Equal(1, PlayerProgression.CurrentSigninDay);
    }

    [Fact]
    public void AMissedDayStartsTheWeekOver()
    {
        OpenMainMenu();
        PlayerProgression.CurrentSigninDay = 3;
        // Two days back counts as a missed day: from day 3 the week starts over and pays day 1's
        // 10000.
        PlayerProgression.NextSignRefreshTime = DateTime.Now.AddDays(-2);
        Restart();
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        Tap("Curtain/Content/Play Button");
        Tap("Sign in Panel/Reward Board/Sign in Button");
        Assert.Equal(10000, PlayerProgression.Credits);
        Assert.Equal(1, PlayerProgression.CurrentSigninDay);
    }

    [Fact]
    public void AnEventBundleIsBoughtWithPremiumCreditsAndGivesItsCarKeptAsTheChoice()
    {
        OpenMainMenu();
        PlayerProgression.PremiumCredits = 1200;
        Tap("MainMenu Panel/Events_BUTTON");
        Tap("Event_Panel/Tabs/tab_2");
        Assert.Equal("500", Text("Event_Panel/Event_contents/event_content_panda/text_buy/Price Text"));
        // The panda bundle costs 500 of the 1200 premium credits, sets EventsBought[1], and its
        // car Vehicles[6] becomes the bought current vehicle.
        Tap("Event_Panel/Event_contents/event_content_panda");
        Assert.Equal(700, PlayerProgression.PremiumCredits);
        Assert.True(PlayerProgression.EventsBought[1]);
        Assert.Same(PlayerProgression.Vehicles[6], GameInfo.CurrentVehicle);
        Assert.True(GameInfo.CurrentVehicle.Bought);
        Assert.NotNull(GameObject.Find("Event_Panel/Event_contents/event_content_panda/text_bought"));

        int drivers = PlayerProgression.Stats.CharacterCount;
        Tap("Event_Panel/Tabs/tab_3");
        // The f1 bundle, paid from the 700 left, adds a driver; after a restart Vehicles[7] and
        // Characters[2] are still the chosen pair.
        Tap("Event_Panel/Event_contents/event_content_f1");
        Assert.Equal(drivers + 1, PlayerProgression.Stats.CharacterCount);
        Restart();
        Host.LoadScene((int)Enums.Scene.Menu);
        Assert.Same(PlayerProgression.Vehicles[7], GameInfo.CurrentVehicle);
        Assert.Same(PlayerProgression.Characters[2], GameInfo.CurrentCharacter);
    }

    // Short of premium credits a bundle opens the shop; the batman bundle comes with a first gem
    // purchase, which billing leaves unpaid.
    [Fact]
    public void ABundleShortOfPremiumCreditsOrLeftUnpaidIsNotGiven()
    {
        OpenMainMenu();
        // 100 premium credits do not cover the f1 bundle: the shop opens and Vehicles[7] stays
        // unbought.
        PlayerProgression.PremiumCredits = 100;
        Tap("MainMenu Panel/Events_BUTTON");
        Tap("Event_Panel/Tabs/tab_3");
        Tap("Event_Panel/Event_contents/event_content_f1");
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        Assert.Equal(100, PlayerProgression.PremiumCredits);
        Assert.False(PlayerProgression.Vehicles[7].Bought);

        Tap("Shop Panel/Close Button");
        Tap("MainMenu Panel/Events_BUTTON");
        Tap("Event_Panel/Tabs/tab_1");
        // The batman bundle leads to a Gem 60 order; left unpaid, it ends in the purchase-failed
        // window with neither EventsBought[0] nor Vehicles[5] set.
        Tap("Event_Panel/Event_contents/event_content_batman");
        Tap("Shop Panel/Credits Holder/Gem 60");
        Host.Run(0.5f);
        Assert.Equal(Enums.Window.IapFail, GameInfo.CurrentWindow);
        Assert.False(PlayerProgression.EventsBought[0]);
        Assert.False(PlayerProgression.Vehicles[5].Bought);
    }
}
