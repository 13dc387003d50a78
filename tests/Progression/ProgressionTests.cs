/*
 * Tests of saved player progression, menu purchases, fuel refilling over time, achievement
 * reclaims and time formatting. Most tests set fields on PlayerProgression or GameInfo directly,
 * then call Restart and LaunchMenu again to read back what was saved. LaunchMenu loads the menu
 * scene and steps once. The local Tap also steps after tapping, so the next Find sees whatever
 * that tap opened.
 */
using System;
using UnityEngine;
using Xunit;

public class ProgressionTests : GameTest
{
    /// <summary>
    /// One unit of fuel comes back per interval; the fuel tests work out their expected times from
    /// it.
    /// </summary>
    static readonly TimeSpan FuelInterval = TimeSpan.FromMinutes(5);

    static void LaunchMenu()
    {
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step();
    }

    static void Tap(string path)
    {
        Host.Tap(GameObject.Find(path));
        Host.Step();
    }

    [Fact]
    public void ProgressMadeAfterTheFirstLaunchIsThereAfterARestart()
    {
        LaunchMenu();
        // A fresh launch starts at 0 credits, a full 10-unit tank and vehicle 1 not bought.
        Assert.Equal(0, PlayerProgression.Credits);
        Assert.Equal("10/10", BellariaUtils.GetFuelText());
        Assert.False(PlayerProgression.Vehicles[1].Bought);

        PlayerProgression.Credits = 1234;
        PlayerProgression.Fuel = 7;
        PlayerProgression.Vehicles[1].Bought = true;
        PlayerProgression.Vehicles[1].SpinUpgrades = 4;
        // This makes Vehicles[1] the current vehicle after the restart, as the Assert.Same below
        // shows.
        PlayerProgression.LastActiveVehicle = 1;
        PlayerProgression.Characters[2].CurrentLevel = 6;
        GameInfo.SpringCount = 3;
        CheckpointData checkpoint = PlayerProgression.Episodes[1].Checkpoints[0];
        checkpoint.BestTime = 41.5f;
        checkpoint.Objectives[1].Done = true;
        PlayerProgression.Episodes[1].Checkpoints[1].Unlocked = true;

        Restart();
        LaunchMenu();

        Assert.Equal(1234, PlayerProgression.Credits);
        Assert.Equal(7, PlayerProgression.Fuel);
        Assert.Same(PlayerProgression.Vehicles[1], GameInfo.CurrentVehicle);
        Assert.True(GameInfo.CurrentVehicle.Bought);
        Assert.Equal(4, GameInfo.CurrentVehicle.SpinUpgrades);
        Assert.Equal(6, PlayerProgression.Characters[2].CurrentLevel);
        Assert.Equal(3, GameInfo.SpringCount);
        // The checkpoint is read again from the reloaded progression instead of reusing the
        // reference from before the restart.
        checkpoint = PlayerProgression.Episodes[1].Checkpoints[0];
        Assert.Equal(41.5f, checkpoint.BestTime);
        Assert.True(checkpoint.Objectives[1].Done);
        // Entries left untouched stay false, so only the changes made above come back.
        Assert.False(checkpoint.Objectives[2].Done);
        Assert.True(PlayerProgression.Episodes[1].Checkpoints[1].Unlocked);
        Assert.False(PlayerProgression.Episodes[1].Checkpoints[2].Unlocked);
    }

    [Fact]
    public void ACharacterLevelUpIsRefusedWhenShortOfCreditsAndChargedWhenNot()
    {
        LaunchMenu();
        MenuEvents.instance.OnCharacterButtonClick();
        Host.Step();
        // Dude needs 500 experience for level 2, 4 credits each.
        PlayerProgression.Credits = 1999;
        Tap("Upgrade_credit");
        // Being short opens the UseGems window and leaves the level and the credits unchanged.
        Assert.Equal(Enums.Window.UseGems, GameInfo.CurrentWindow);
        Assert.Equal(1, GameInfo.CurrentCharacter.CurrentLevel);
        Assert.Equal(1999, PlayerProgression.Credits);

        // The character screen is opened again because the failed purchase switched windows.
        MenuEvents.instance.OnCharacterButtonClick();
        Host.Step();
        PlayerProgression.Credits = 2000;
        Tap("Upgrade_credit");
        Assert.Equal(2, GameInfo.CurrentCharacter.CurrentLevel);
        // Exactly 2000 credits buys the level and leaves 0.
        Assert.Equal(0, PlayerProgression.Credits);
    }

    [Fact]
    public void PremiumCreditsLevelACharacterToItsMaximumAndTopSkill()
    {
        LaunchMenu();
        MenuEvents.instance.OnCharacterButtonClick();
        Host.Step();
        PlayerProgression.Credits = 5000;
        PlayerProgression.PremiumCredits = 150;

        Tap("Upgrade_premium_credit");

        NorriTra.Character dude = GameInfo.CurrentCharacter;
        Assert.Equal(dude.MaxLevel, dude.CurrentLevel);
        Assert.Equal(3, dude.CurrentSkillLevel);
        // Maxing out costs 100 premium credits (150 down to 50), leaves regular credits untouched,
        // counts once in the stats and removes the button.
        Assert.Equal(50, PlayerProgression.PremiumCredits);
        Assert.Equal(5000, PlayerProgression.Credits);
        Assert.Equal(1, PlayerProgression.Stats.MaxLevelCount);
        Assert.Null(GameObject.Find("Upgrade_premium_credit"));
    }

    [Fact]
    public void TheLastUpgradeMaxesTheCarAndNothingMoreCanBeBought()
    {
        LaunchMenu();
        NorriTra.Vehicle car = GameInfo.CurrentVehicle;
        // Every stat is maxed at 7 except top speed at 6, so exactly one upgrade is left.
        car.SpinUpgrades = car.SuspensionUpgrades = car.TireUpgrades = 7;
        car.TopSpeedUpgrades = 6;
        PlayerProgression.Credits = 100000;
        PlayerProgression.PremiumCredits = 50;
        PlayerProgression.ShopTutorialCompleted = true;
        UIManagerMenu.instance.LoadTuning();
        Host.Step();
        Assert.False(car.MaxUpgrade);
        Assert.True(Shop.CanUpgrade(car));

        // Two taps on the cell buy the last upgrade; only the first is followed by a step.
        Tap("Top Speed Cell");
        Host.Tap(GameObject.Find("Top Speed Cell"));

        Assert.Equal(7, car.TopSpeedUpgrades);
        Assert.True(car.MaxUpgrade);
        // The final upgrade was paid with 20 premium credits (50 down to 30).
        Assert.Equal(30, PlayerProgression.PremiumCredits);
        Assert.Equal(1, PlayerProgression.Stats.MaxUpgrade);
        Assert.False(Shop.CanUpgrade(car));
    }

    [Fact]
    public void AStackingFreakItemIsBoughtThenStacksUpToItsMaximum()
    {
        LaunchMenu();
        PlayerProgression.ShopTutorialCompleted = true;
        UIManagerMenu.instance.LoadTuning();
        Host.Step();
        Tap("Tab 3");
        // Credits cover seven taps at 500 each, but the count stops at 5.
        PlayerProgression.Credits = 500 * 7;

        for (int i = 0; i < 7; i++)
        {
            Tap("Boost Cell");
        }

        Assert.True(GameInfo.BoostEnabled);
        Assert.Equal(5, GameInfo.BoostCount);
        Assert.Equal("5/5", GameObject.Find("Boost Cell/Count Text").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void FuelComesBackForTheTimeAwayOneUnitPerIntervalUpToTheMaximum()
    {
        LaunchMenu();
        PlayerProgression.Fuel = 3;
        // 11 minutes is two whole intervals, so fuel goes from 3 to 5, and the leftover minute
        // leaves about 4 minutes until the next unit.
        PlayerProgression.LastRefuel = DateTime.Now - TimeSpan.FromMinutes(11);
        Restart();
        LaunchMenu();

        Assert.Equal(5, PlayerProgression.Fuel);
        Assert.InRange(BellariaUtils.UpdateFuelTimer(), TimeSpan.FromMinutes(3.9), TimeSpan.FromMinutes(4));

        // Ten hours would be 120 intervals, but fuel is capped at 10.
        PlayerProgression.LastRefuel = DateTime.Now - TimeSpan.FromHours(10);
        BellariaUtils.InitFuel(true);
        Assert.Equal(10, PlayerProgression.Fuel);
    }

    [Fact]
    public void TheMenuGivesFuelBackWhenTheIntervalRunsOutAndKeepsTheOvershoot()
    {
        LaunchMenu();
        PlayerProgression.Fuel = 8;
        // Six minutes is one interval plus one, so a second in the menu adds one unit, and the
        // extra minute is kept against the next.
        PlayerProgression.LastRefuel = DateTime.Now - FuelInterval - TimeSpan.FromMinutes(1);
        Host.Run(1);

        Assert.Equal(9, PlayerProgression.Fuel);
        Assert.Equal("9/10", GameObject.Find("Fuel Text").GetComponent<TextMesh>().text);
        Assert.InRange(BellariaUtils.UpdateFuelTimer(), TimeSpan.FromMinutes(3.9), TimeSpan.FromMinutes(4));
    }

    [Fact]
    public void FuelSpentFromAFullTankStartsTheCountAndUnlimitedFuelIsNotSpent()
    {
        LaunchMenu();
        // An old refuel time on a full tank does not count: spending 2 starts the timer fresh,
        // near 5 minutes to the next unit and 10 to a full tank.
        PlayerProgression.LastRefuel = DateTime.Now - TimeSpan.FromHours(1);
        BellariaUtils.UseFuel(2);

        Assert.Equal(8, PlayerProgression.Fuel);
        Assert.InRange(BellariaUtils.UpdateFuelTimer(), TimeSpan.FromMinutes(4.9), FuelInterval);
        Assert.InRange(GameInfo.TimeForFullTank - DateTime.Now, TimeSpan.FromMinutes(9.9), TimeSpan.FromMinutes(10));

        // With unlimited fuel, spending leaves the tank at 8.
        PlayerProgression.UnlimitedFuel = true;
        BellariaUtils.UseFuel(3);
        Assert.Equal(8, PlayerProgression.Fuel);
    }

    [Fact]
    public void AchievementTiersReclaimedBeforeARestartStayReclaimed()
    {
        LaunchMenu();
        // 60 front flips and 100 back flips each complete two tiers, as the asserts after the
        // restart show.
        PlayerProgression.Stats.FrontFlips = 60;
        PlayerProgression.Stats.BackFlips = 100;
        PlayerProgression.Reclaims.Add(new Reclaim { AchievementType = Enums.Achievement.FrontFlip, Level = 2 });
        PlayerProgression.Reclaims.Add(new Reclaim { AchievementType = Enums.Achievement.BackFlip, Level = 1 });
        Restart();
        LaunchMenu();

        Achievement front = AchievementManager.Achievements.Find(a => a.AchievementType == Enums.Achievement.FrontFlip);
        Achievement back = AchievementManager.Achievements.Find(a => a.AchievementType == Enums.Achievement.BackFlip);
        Assert.Equal(new[] { 2, 2 }, new[] { front.LevelsCompleted, front.LevelsReclaimed });
        Assert.Equal(new[] { 2, 1 }, new[] { back.LevelsCompleted, back.LevelsReclaimed });
        // The back-flip achievement still has one completed tier not reclaimed, so the flag is
        // set.
        Assert.True(AchievementManager.IsUnreclaimedAchievements);
    }

    [Fact]
    public void TimesAreFormattedForTheClockTheStatsAndTheBestTime()
    {
        // 83.456 seconds is 1 minute 23; the clock shows whole seconds, and the watch format cuts
        // the fraction to .45 rather than rounding it.
        Assert.Equal("1:23", 83.456f.GetClockFormat(Enums.ClockFormat.Basic));
        Assert.Equal("01:23.45", 83.456f.GetClockFormat(Enums.ClockFormat.WatchClock));
        // 7507 seconds is 7200 + 300 + 7, which is 2 hours, 5 minutes and 7 seconds.
        Assert.Equal("2h 05m 07s", 7507f.GetClockFormat(Enums.ClockFormat.Casual));
    }
}
