/*
 * Scripted playthroughs of the game's modes: the daily challenge, boss cut scenes and races, and
 * endless runs. Each test drives input through Host and ModesSession, then checks scenes, windows,
 * saved progression and object positions. The helpers chain in scene order: ToTheBossCutScene
 * marks an episode's checkpoints done and taps through to the boss cut scene, PlayBoss continues
 * into the race, Race holds gas until the game window changes, and AfterScene returns to the menu.
 * They share static game state (PlayerProgression, GameInfo and the singleton instances), so each
 * helper expects the screen the previous one left.
 */
using System;
using FMOD.Studio;
using UnityEngine;
using Xunit;

public class ModesTests : LevelTest
{
    /// <summary>
    /// Checks the condition before every frame, so a condition already true rides no frames; if
    /// 3000 frames pass without it, the closing assert fails the test.
    /// </summary>
    static void RideUntil(Func<bool> done)
    {
        for (int i = 0; i < 3000 && !done(); i++)
        {
            ModesSession.Ride(Host.FrameTime);
        }
        Assert.True(done());
    }

    // From the map, with every checkpoint of the episode cleared with all its stars, through the
    // boss dialog to the cut scene before the boss.
    static void ToTheBossCutScene(int episode = 1)
    {
        // Callers number episodes from 1 while the list is indexed from 0, so episode 1 reads
        // Episodes[0].
        foreach (CheckpointData checkpoint in PlayerProgression.Episodes[episode - 1].Checkpoints)
        {
            checkpoint.Unlocked = true;
            checkpoint.Objectives.ForEach(objective => objective.Done = true);
        }
        // Checkpoint names count from 1, so the checkpoint count names the last one, which is the
        // one that opens the boss panel.
        Host.Tap(GameObject.Find("Map Holder/Episode " + episode + "/Checkpoint " + PlayerProgression.Episodes[episode - 1].Checkpoints.Count));
        // One step lets the tapped checkpoint bring up the boss panel before Find looks for its
        // button.
        Host.Step();
        Host.Tap(GameObject.Find("Boss Panel/Available Container/Play Button"));
        StepTo(Enums.Scene.CutScene);
    }

    // On from the cut scene into the race.
    static void PlayBoss(int episode = 1)
    {
        ToTheBossCutScene(episode);
        // By 5 seconds the continue button is live; the cut-scene test shows a tap at 3 seconds
        // doing nothing.
        Host.Run(5f);
        Host.Tap(GameObject.Find("Continue Button"));
        StepTo(Enums.Scene.Game);
        Host.Step();
    }

    // Gas held from the countdown until the race is decided.
    static void Race()
    {
        Host.Press(KeyCode.RightArrow);
        // Stops on any window change, win or loss, so the losing test uses this helper too and
        // then sees Window.Dead.
        RideUntil(() => GameInfo.CurrentWindow != Enums.Window.Game);
        Host.Release(KeyCode.RightArrow);
    }

    // The cut scene after a boss win, and its continue button back to the menu.
    static void AfterScene()
    {
        StepTo(Enums.Scene.CutScene);
        Assert.Equal(Enums.CutScene.AfterScene, GameInfo.CutScene);
        Host.Run(5f);
        Host.Tap(GameObject.Find("Continue Button"));
        StepTo(Enums.Scene.Menu);
        Host.Run(2f);
    }

    /// <summary>
    /// Opens episode 1's endless panel and starts a run; it does not open the map itself, so
    /// callers must already be on it.
    /// </summary>
    static void PlayEndless()
    {
        Host.Tap(GameObject.Find("Map Holder/Episode 1/Endless Button"));
        Host.Step();
        Host.Tap(GameObject.Find("Endless Panel/Play Button"));
        StepTo(Enums.Scene.Game);
        ModesSession.Ride(Host.FrameTime);
    }

    // Gas to x, then the brakes stop the car where the fuse's torch will catch it.
    static void DriveAndWaitForTheTorch(float x)
    {
        Host.Press(KeyCode.RightArrow);
        RideUntil(() => Car.instance.transform.position.x >= x);
        Host.Release(KeyCode.RightArrow);
        // One more frame after letting go, then the velocity is zeroed so the car stops at once
        // instead of rolling past x.
        ModesSession.Ride(Host.FrameTime);
        Car.instance.rigidbody2D.velocity = Vector2.zero;
        // The run ends only in death, which is how these tests end an endless run and get its
        // distance recorded.
        RideUntil(() => GameManager.IsDead);
    }

    static void TapDailyChallenge()
    {
        // The dropdown has to be opened, and given a step, before Find can reach the button inside
        // it.
        Host.Tap(GameObject.Find("Daily Challenge DropDown"));
        Host.Step();
        Host.Tap(GameObject.Find("Daily Challenge DropDown/Content/Daily Challenge Button"));
        Host.Run(1.5f);
    }

    [Fact]
    public void DailyChallengeLoadsOnceADayAndPlaysItsMusic()
    {
        OpenMap();
        TapDailyChallenge();
        Assert.Equal((int)Enums.Scene.Daily, Application.loadedLevel);
        // The music event is looked up by its asset path among all events the FMOD Studio system
        // holds.
        EventInstance music = FMOD_StudioSystem.instance.Events.Find(e => e.Asset.path == "event:/Daily/Music");
        PLAYBACK_STATE state;
        music.getPlaybackState(out state);
        Assert.Equal(PLAYBACK_STATE.PLAYING, state);

        // After a restart, the same tap leaves the menu loaded, so the challenge does not load a
        // second time.
        Restart();
        OpenMap();
        TapDailyChallenge();
        Assert.Equal((int)Enums.Scene.Menu, Application.loadedLevel);
    }

    [Fact]
    public void CutSceneBeforeTheBossShowsContinueAfterItsDelayThenLeadsIntoTheRace()
    {
        OpenMap();
        ToTheBossCutScene();
        // The button is looked up before waiting, so the later checks are made on that same
        // object.
        GameObject button = GameObject.Find("Continue Button");
        // A tap at 3 seconds is ignored: a second later the cut scene is still loaded and the
        // button is still not drawn.
        Host.Run(3f);
        Host.Tap(button);
        Host.Run(1f);
        Assert.Equal((int)Enums.Scene.CutScene, Application.loadedLevel);
        Assert.False(button.GetComponent<MeshRenderer>().enabled);

        Host.Run(1f);
        // By 5 seconds the button reads Next, and the Return key acts on it like a tap.
        Assert.Equal("Next", button.GetComponent<TextMesh>().text);
        Host.Key(KeyCode.Return);
        StepTo(Enums.Scene.Game);
        Assert.True(GameInfo.BossBattle);
        Assert.NotNull(AiCar.instance);
    }

    [Fact]
    public void AfterTheTutorialTheCutSceneWaitsLongerThenLeadsToTheMenu()
    {
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(2);
        Host.Tap(GameObject.Find("Curtain/Content/Play Button"));
        StepTo(Enums.Scene.Game);
        Host.Step();
        // As the tutorial's finish line does.
        GameEvents.instance.FinishTutorial();
        StepTo(Enums.Scene.CutScene);
        GameObject button = GameObject.Find("Continue Button");
        // Unlike the boss cut scene, a tap at 9.5 seconds is still ignored here.
        Host.Run(9.5f);
        Host.Tap(button);
        Host.Run(1f);
        Assert.Equal((int)Enums.Scene.CutScene, Application.loadedLevel);

        // A second tap one second later does lead to the menu.
        Host.Tap(button);
        StepTo(Enums.Scene.Menu);
    }

    [Fact]
    public void BossRaceCountsDownThenAWinPaysTheEpisodeAndOpensTheNext()
    {
        OpenMap();
        // The losing test skips this upgrade and loses the same race.
        GameInfo.CurrentVehicle.TopSpeedUpgrades = 4;
        PlayBoss();
        Assert.Equal("3", UIManagerGame.instance.CountdownText.text);
        Host.Press(KeyCode.RightArrow);
        // After 2.5 seconds the countdown has gone from 3 to 1, and neither car has left its start
        // at x 1.5 and 5, even with gas held.
        ModesSession.Ride(2.5f);
        Assert.Equal("1", UIManagerGame.instance.CountdownText.text);
        Assert.Equal(1.5f, AiCar.instance.transform.position.x);
        Assert.Equal(5f, Car.instance.transform.position.x);

        ModesSession.Ride(3f);
        Assert.False(UIManagerGame.instance.CountdownText.gameObject.activeSelf);
        // Three seconds on, the countdown is hidden and the boss has already passed x 20.
        Assert.True(AiCar.instance.transform.position.x > 20f);
        Transform radar = RadarScript.instance.transform;
        Assert.True(radar.FindChild("Boss Icon").gameObject.activeSelf);
        Assert.True(radar.FindChild("Boss Icon").localPosition.x > -2f);

        Race();
        // Credits start at 0, so the win paid exactly 5000; it also gives vehicle 1 and unlocks
        // episode 2's first checkpoint.
        Assert.Equal(5000, PlayerProgression.Credits);
        Assert.True(PlayerProgression.Vehicles[1].Bought);
        Assert.True(PlayerProgression.Episodes[0].BossBeaten);
        Assert.True(PlayerProgression.Episodes[1].Checkpoints[0].Unlocked);
        AfterScene();
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
    }

    [Fact]
    public void ABossWinPaysOnceAndTheEndlessRunAfterItIsNoBossRace()
    {
        OpenMap();
        GameInfo.CurrentVehicle.TopSpeedUpgrades = 4;
        PlayBoss();
        Race();
        AfterScene();
        // Escape and the Next button lead back to the map, where the boss can be raced again.
        Host.Key(KeyCode.Escape);
        Host.Tap(GameObject.Find("Bottom Bar/Next Button"));
        Host.Run(2f);
        PlayBoss();
        Race();
        Assert.True(PlayerProgression.Episodes[0].BossBeaten);
        // Credits are still 5000 after the second win, so the boss pays only once.
        Assert.Equal(5000, PlayerProgression.Credits);

        AfterScene();
        // After a repeat win the menu opens on the episode selector instead of the garage.
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
        PlayEndless();
        Assert.Null(AiCar.instance);
        Assert.NotNull(EndlessManager.instance);
    }

    // Episode 5's boss is raced in its car with the shipment aboard; the boss catches up on a car
    // ahead, so the boosts at the end keep it behind.
    [Fact]
    public void TheEscobarBossRaceIsWonWithTheSacksDelivered()
    {
        OpenMainMenu();
        // Index 4 is episode 5, and checkpoint index 9 is its tenth checkpoint.
        PlayerProgression.Episodes[4].Available = true;
        PlayerProgression.Episodes[4].Checkpoints[9].Unlocked = true;
        GameInfo.CurrentVehicle = PlayerProgression.Vehicles.Find(vehicle => vehicle is NorriTra.EscobarCar);
        GameInfo.CurrentVehicle.Bought = true;
        GameInfo.CurrentVehicle.TopSpeedUpgrades = 4;
        // Five boosts, one for each down-arrow press in the loop below.
        GameInfo.BoostCount = 5;
        Tap("Bottom Bar/Next Button");
        Host.Run(2f);
        PlayBoss(5);
        // Three sacks are aboard as the race starts.
        Assert.Equal(3, SackCounter.instance.SackCount);

        Host.Press(KeyCode.RightArrow);
        RideUntil(() => Car.instance.transform.position.x > 240f);
        for (int i = 0; i < 5; i++)
        {
            // Each press lasts one frame and is followed by 0.3 seconds of riding before the next.
            Host.Press(KeyCode.DownArrow);
            ModesSession.Ride(Host.FrameTime);
            Host.Release(KeyCode.DownArrow);
            ModesSession.Ride(0.3f);
        }
        Race();
        // The player is still alive at the finish, so the sacks made it through.
        Assert.False(GameManager.IsDead);
        Assert.True(PlayerProgression.Episodes[4].BossBeaten);
    }

    [Fact]
    public void LosingTheBossRaceEndsTheRunWithNothingPaid()
    {
        OpenMap();
        PlayBoss();
        Race();
        Assert.Equal(Enums.Window.Dead, GameInfo.CurrentWindow);
        Assert.True(GameManager.IsDead);
        // The race was lost with the boss ahead of the player.
        Assert.True(AiCar.instance.transform.position.x > Car.instance.transform.position.x);
        // Once the player is dead the boss is driven no more.
        float speed = AiCar.instance.rigidbody2D.velocity.x;
        ModesSession.Ride(1f);
        Assert.Equal(speed, AiCar.instance.rigidbody2D.velocity.x);
        Assert.Equal(0, PlayerProgression.Credits);
        Assert.False(PlayerProgression.Episodes[0].BossBeaten);
        // A loss neither pays nor opens episode 2.
        Assert.False(PlayerProgression.Episodes[1].Available);
    }

    [Fact]
    public void EndlessRunPutsUpMilestonesOnNewGroundAndKeepsTheDistanceAsTheRecord()
    {
        OpenMap();
        int fuel = PlayerProgression.Fuel;
        PlayEndless();
        // Starting an endless run costs one unit of fuel.
        Assert.Equal(fuel - 1, PlayerProgression.Fuel);
        EndlessMilestone milestone = UnityEngine.Object.FindObjectOfType<EndlessMilestone>();
        Host.Press(KeyCode.RightArrow);
        // The milestone moves on ahead of the car; past x 500 it reads "500" and shows no splash
        // until later in the ride.
        RideUntil(() => milestone.transform.position.x > 500f);
        Assert.Equal("500", milestone.MilestoneValue.text);
        Assert.False(milestone.WaterSplash.activeSelf);
        RideUntil(() => milestone.WaterSplash.activeSelf);
        // By then terrain has been built beyond x 800.
        Assert.Contains(GameObject.FindGameObjectsWithTag("terrain"), piece => piece.GetComponent<Collider2D>().bounds.min.x > 800f);

        DriveAndWaitForTheTorch(600f);
        // The record is measured from x 45, so a car stopped near 600 records about 555.
        float distance = Car.instance.transform.position.x - 45f;
        Assert.Equal(distance, PlayerProgression.Episodes[0].EndlessScore);
        Host.Key(KeyCode.Escape);
        StepTo(Enums.Scene.Menu);

        Restart();
        OpenMap();
        Host.Tap(GameObject.Find("Map Holder/Episode 1/Endless Button"));
        // After a restart the endless panel shows the saved record with one decimal, formatted
        // exactly as the float above.
        Assert.Equal(distance.ToString("F1"), GameObject.Find("Endless Panel/Best Score").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void ATrickOnLandingPushesTheFusesTorchBackAndASecondTrickKeepsItWet()
    {
        OpenMap();
        GameInfo.SpringCount = 1;
        PlayEndless();
        Host.Press(KeyCode.RightArrow);
        // Gas is held only until the fuse's dynamite starts; the up-arrow key then uses the single
        // spring.
        RideUntil(() => GameManager.DynamiteRunning);
        Host.Release(KeyCode.RightArrow);
        Key(KeyCode.UpArrow);
        // Waits for the front of the car to be back on the ground.
        RideUntil(() => !CarInfo.isFrontAir);
        Transform torch = RadarScript.instance.TorchIcon.transform;
        float x = torch.localPosition.x;
        ModesSession.Ride(1f);
        // Within a second of landing the torch icon has moved left on the radar.
        Assert.True(torch.localPosition.x < x);

        // A second trick, as a flip on landing gives, keeps the torch wet for its own full time,
        // past the first one's drying.
        RadarScript.instance.PlayerTricks(0);
        ModesSession.Ride(1f);
        x = torch.localPosition.x;
        ModesSession.Ride(3f);
        // The icon stays put over those 3 seconds.
        Assert.Equal(x, torch.localPosition.x);
    }

    [Fact]
    public void EndlessRecordSignStandsAtTheRecordWhichAShorterRunKeeps()
    {
        OpenMap();
        // A record of 300 is set before the run, and the radar shows it as "300".
        PlayerProgression.Episodes[0].EndlessScore = 300f;
        PlayEndless();
        Assert.Equal("300", RadarScript.instance.RecordText.text);
        EndlessRecordSign sign = UnityEngine.Object.FindObjectOfType<EndlessRecordSign>();

        // Stopping near x 330 covers about 285, less than the record.
        DriveAndWaitForTheTorch(330f);
        // The record is counted from x 45.
        Assert.Equal(345f, sign.transform.position.x, 2);
        // The sign stands raised above y 1.
        Assert.True(sign.transform.position.y > 1f);
        // The shorter run leaves the saved record at 300.
        Assert.Equal(300f, PlayerProgression.Episodes[0].EndlessScore);
    }
}
