/*
 * Tests the windows around a level: victory with saved rewards, pause and resume, restart and next
 * with their fuel charge, out of fuel, the shop after death, and the sound toggles. Windows are
 * driven by Key presses of Escape, Return and the arrows. They are checked through
 * GameInfo.CurrentWindow, UI objects and PlayerProgression.
 */
using FMOD.Studio;
using UnityEngine;
using Xunit;

public class GameWindowsTests : LevelTest
{
    // Over the finish line from just before it.
    static void Finish()
    {
        // Starting from 195 with 20 as the second argument, one second is enough to cross the
        // line.
        Park(195f, 20f);
        LevelSession.Ride(1f);
    }

    [Fact]
    public void FinishingShowsTheVictoryAndTheMenuKeepsItsRewards()
    {
        OpenMap();
        // The bought magnet's trigger reaches the line first; it neither wins nor loses.
        GameInfo.MagnetEnabled = true;
        PlayCheckpoint1();
        // Three seconds of gas collects tokens worth 500, which later return as the victory's
        // credits.
        Host.Press(KeyCode.RightArrow);
        LevelSession.Ride(3f);
        Host.Release(KeyCode.RightArrow);
        Assert.Equal(500, GameEvents.instance.TokenCount);
        Finish();

        CheckpointData first = PlayerProgression.Episodes[0].Checkpoints[0];
        Assert.Equal(Enums.Window.Victory, GameInfo.CurrentWindow);
        // The time text is formatted from the stored BestTime, so the run's time was saved before
        // the window showed.
        Assert.Equal(first.BestTime.GetClockFormat(Enums.ClockFormat.Basic), Text("Victory Panel/Time Text"));
        Assert.Equal("3/3", Text("Victory Panel/Objectives Text"));
        Assert.Equal("500", Text("Victory Panel/Rewards Container/Credits Text"));
        Assert.Equal(500, PlayerProgression.Credits);
        Assert.True(PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);

        Key(KeyCode.Escape);
        StepTo(Enums.Scene.Menu);
        // After Restart and a fresh menu load, the checkpoint is fetched again and every value is
        // reread, so these asserts show the rewards lasted.
        Restart();
        Host.LoadScene((int)Enums.Scene.Menu);
        first = PlayerProgression.Episodes[0].Checkpoints[0];
        Assert.Equal(500, PlayerProgression.Credits);
        Assert.True(first.BestTime > 0f);
        Assert.All(first.Objectives, objective => Assert.True(objective.Done));
        Assert.True(PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);
        Assert.Equal(2, PlayerProgression.LastActiveCheckpoint);
    }

    [Fact]
    public void EpisodeFivesSackObjectiveCountsTheSacksStillAboardAtTheLine()
    {
        OpenMainMenu();
        PlayerProgression.Episodes[4].Available = true;
        PlayerProgression.Episodes[4].Checkpoints[0].Unlocked = true;
        Tap("Bottom Bar/Next Button");
        Host.Run(2f);
        Host.Tap(GameObject.Find("Map Holder/Episode 5/Checkpoint 1"));
        Host.Step();
        Host.Tap(GameObject.Find("Level Panel/Play Button"));
        StepTo(Enums.Scene.Game);
        LevelSession.Ride(1f);
        Assert.Equal(1, SackCounter.instance.SackCount);
        // Sack 1 is lifted 3 above its shipment so it is off the car at the line, and the BallSack
        // objective stays undone.
        GameObject.Find("Load/Shipment/Sack 1").transform.localPosition = new Vector3(0f, 3f, 0f);
        Finish();
        Assert.Equal(Enums.Window.Victory, GameInfo.CurrentWindow);
        Assert.False(PlayerProgression.Episodes[4].Checkpoints[0].Objectives.Find(objective => objective is BallSack).Done);

        // Return on the victory window plays the next checkpoint, and finishing it with the sack
        // aboard marks that checkpoint's BallSack done.
        Key(KeyCode.Return);
        Host.Run(1f);
        LevelSession.Ride(1f);
        Finish();
        Assert.True(PlayerProgression.Episodes[4].Checkpoints[1].Objectives.Find(objective => objective is BallSack).Done);
    }

    [Fact]
    public void NextPlaysTheFollowingCheckpointForItsFuel()
    {
        OpenMap();
        PlayCheckpoint1();
        Finish();
        // Fuel already reads 8 right after Return, before the second is run for the next
        // checkpoint to load.
        Key(KeyCode.Return);
        Assert.Equal(8, PlayerProgression.Fuel);
        Host.Run(1f);
        Assert.Equal(2, GameInfo.CurrentCheckpoint);
        Assert.Same(PlayerProgression.Episodes[0].Checkpoints[1], GameInfo.CurrentCheckpointData);
        Assert.Equal(Enums.Window.Game, GameInfo.CurrentWindow);
        // A timer between 0.01 and 0.5 shows that the new run has just begun.
        Assert.InRange(GameManager.AscendingTimer, 0.01f, 0.5f);
    }

    [Fact]
    public void TheBackKeyPausesTheLevelAndEnterResumesIt()
    {
        OpenMap();
        PlayCheckpoint1();
        Key(KeyCode.Escape);
        Assert.Equal(Enums.Window.Pause, GameInfo.CurrentWindow);
        Assert.True(UIManagerGame.instance.PauseMenu.activeSelf);
        // While paused, a second of riding leaves the timer unchanged; after resuming, a second
        // adds more than 0.9.
        float time = GameManager.AscendingTimer;
        LevelSession.Ride(1f);
        Assert.Equal(time, GameManager.AscendingTimer);

        Key(KeyCode.Return);
        Assert.Equal(Enums.Window.Game, GameInfo.CurrentWindow);
        Assert.False(UIManagerGame.instance.PauseMenu.activeSelf);
        LevelSession.Ride(1f);
        Assert.True(GameManager.AscendingTimer > time + 0.9f);
    }

    [Fact]
    public void RestartFromThePauseMenuChargesFuelAndStartsTheLevelAgain()
    {
        OpenMap();
        PlayCheckpoint1();
        // Parking at 100 first means the car's return to x near 5 shows the level restarted.
        // Escape, Down, Return picks restart from the pause menu.
        Park(100f);
        Key(KeyCode.Escape);
        Key(KeyCode.DownArrow);
        Key(KeyCode.Return);
        Assert.Equal(8, PlayerProgression.Fuel);
        Host.Run(1f);
        Assert.Equal(5f, Car.instance.transform.position.x, 1);
        Assert.Equal(Enums.Window.Game, GameInfo.CurrentWindow);
    }

    [Fact]
    public void RestartWithoutFuelOffersTheOutOfFuelWindowWhoseBackLeadsToTheMenu()
    {
        OpenMap();
        PlayCheckpoint1();
        // With no fuel, the same restart opens the out-of-fuel window instead of charging fuel.
        PlayerProgression.Fuel = 0;
        Key(KeyCode.Escape);
        Key(KeyCode.DownArrow);
        Key(KeyCode.Return);
        Assert.Equal(Enums.Window.OutOfFuel, GameInfo.CurrentWindow);
        Assert.True(UIManagerGame.instance.OutOfFuelPanel.activeSelf);

        Key(KeyCode.Escape);
        Host.Run(2f);
        Assert.Equal((int)Enums.Scene.Menu, Application.loadedLevel);
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
        // The empty tank's icon calls for attention.
        Assert.True(GameObject.Find("Top Bar/Top Left Container/Fuel Button/Fuel Container/Fuel Icon").GetComponent<FuelNotification>().enabled);
    }

    [Fact]
    public void TheShopOfferedAfterDeathComesBackUnpaid()
    {
        OpenMap();
        PlayCheckpoint1();
        // Stopping at 185 for 1.2 seconds ends the run, so the dead window's buttons come into
        // play.
        Park(185f);
        LevelSession.Ride(1.2f);
        // From Exit up to the vehicle on offer, too dear: the shop opens on its gems.
        Key(KeyCode.UpArrow);
        Key(KeyCode.Return);
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        // Return attempts the purchase. With no gems it fails into the purchase-failed dialog, and
        // Escape then goes back to the dead window.
        Key(KeyCode.Return);
        Assert.Equal(Enums.Window.IapFail, GameInfo.CurrentWindow);
        Assert.True(UIManagerGame.instance.PurchaseFailedDialog.activeSelf);
        Assert.Equal(0, PlayerProgression.PremiumCredits);
        Key(KeyCode.Escape);
        Assert.Equal(Enums.Window.Dead, GameInfo.CurrentWindow);
    }

    [Fact]
    public void ThePauseMenusSoundButtonsSilenceTheEffectsAndTheMusic()
    {
        OpenMap();
        PlayCheckpoint1();
        EventInstance music = FMOD_StudioSystem.instance.Events.Find(e => e.Asset.path == "event:/Game/Music");
        Assert.False(music.Paused);
        Key(KeyCode.Escape);
        Assert.True(music.Paused);
        // Up, Return and Left, Return from the pause menu turn off both effects and music.
        Key(KeyCode.UpArrow);
        Key(KeyCode.Return);
        Key(KeyCode.LeftArrow);
        Key(KeyCode.Return);
        Assert.False(GameInfo.SFXEnabled);
        Assert.False(GameInfo.MusicEnabled);
        Assert.True(GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled);

        // The played count is kept to show that resuming and pausing again start no sound, and the
        // music stays paused after resuming.
        int played = FMOD_StudioSystem.instance.Played.Count;
        Key(KeyCode.DownArrow);
        Key(KeyCode.Return);
        Assert.Equal(Enums.Window.Game, GameInfo.CurrentWindow);
        Assert.True(music.Paused);
        Key(KeyCode.Escape);
        Assert.Equal(played, FMOD_StudioSystem.instance.Played.Count);
    }
}
