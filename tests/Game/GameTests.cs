/*
 * Plays a level through LevelTest's helpers and asserts on the car, progression stats, UI objects
 * and the loaded scene. Most facts open the map and set GameInfo or car values before
 * PlayCheckpoint1, so those values are in place when the level starts. Time moves through
 * LevelSession.Ride and Host steps. Held keys use Host.Press and Host.Release, and single presses
 * use Key.
 */
using UnityEngine;
using Xunit;

public class GameTests : LevelTest
{
    [Fact]
    public void TheRemoteDrivesTheCarSetUpFromItsUpgradesAndSkillsWhileTheTimerRuns()
    {
        OpenMap();
        NorriTra.Vehicle vehicle = GameInfo.CurrentVehicle;
        // The upgrades and the driver level are set before PlayCheckpoint1 because the car's
        // suspension and boost are checked against them once the checkpoint starts.
        vehicle.TopSpeedUpgrades = vehicle.SpinUpgrades = vehicle.SuspensionUpgrades = vehicle.TireUpgrades = 7;
        GameInfo.CurrentCharacter.CurrentLevel = 5;
        PlayCheckpoint1();
        Car car = Car.instance;
        // The car wears the look the menu handed over.
        Assert.Equal(Enums.Vehicle.First, car.GetComponentInChildren<UpgradeGraphics>().CarCode);
        // Hillbilly's suspension runs from 3 to 5 Hz over seven levels, and at max upgrade its skill
        // adds 5%; at level 5 the driver's skill adds 2 s to the boost.
        Assert.Equal(5.1f, car.GetComponent<WheelJoint2D>().suspension.frequency, 3);
        Assert.Equal(car.BoostTime + 2f, Car.FartingTime);

        Host.Press(KeyCode.RightArrow);
        // Holding right for 2.5 seconds should set Direction to 1 and put the car anywhere between
        // x 30 and 80, which is a band rather than a single point.
        LevelSession.Ride(2.5f);
        Assert.Equal(1, car.Direction);
        Assert.InRange(car.transform.position.x, 30f, 80f);
        Assert.Equal("0:03", Text("InGame Top Bar/Timer Text"));
        Host.Release(KeyCode.RightArrow);
        LevelSession.Ride(Host.FrameTime);
        Assert.Equal(0, car.Direction);
    }

    [Fact]
    public void DownBoostsAndUpSpringsWhileTheirCountsLast()
    {
        OpenMap();
        // Each count is set to one before the checkpoint, so the second press of each key below
        // finds none left.
        GameInfo.BoostCount = 1;
        GameInfo.SpringCount = 1;
        PlayCheckpoint1();
        // One Down press spends the only boost: the count falls to 0, BoostUsed becomes 1 and the
        // boost button is hidden.
        Key(KeyCode.DownArrow);
        Assert.True(Car.instance.IsFarting);
        Assert.Equal(0, GameInfo.BoostCount);
        Assert.Equal(1, PlayerProgression.Stats.BoostUsed);
        Assert.False(UIManagerGame.instance.FartButton.activeSelf);
        LevelSession.Ride(Car.FartingTime);
        Assert.False(Car.instance.IsFarting);
        Key(KeyCode.DownArrow);
        Assert.False(Car.instance.IsFarting);

        // Up spends the spring and throws the car upward faster than 5. After 3 seconds the car
        // has settled, so a second Up with no springs left leaves vertical speed at 0 to one
        // decimal.
        Key(KeyCode.UpArrow);
        Assert.Equal(0, GameInfo.SpringCount);
        Assert.True(Car.instance.rigidbody2D.velocity.y > 5f);
        LevelSession.Ride(3f);
        Key(KeyCode.UpArrow);
        Assert.Equal(0f, Car.instance.rigidbody2D.velocity.y, 1);
    }

    [Fact]
    public void AFlipInTheAirScoresAndCountsOnLanding()
    {
        OpenMap();
        GameInfo.SpringCount = 1;
        PlayCheckpoint1();
        Key(KeyCode.UpArrow);
        // Gas in the air tips the car over backwards.
        Host.Press(KeyCode.RightArrow);
        LevelSession.Ride(0.1f);
        Host.Release(KeyCode.RightArrow);
        LevelSession.Ride(0.5f);
        // A token below a wheel in the air is no ground.
        Transform tire = Car.instance.transform.FindChild("Front Tire");
        // The token is placed 0.8 below the front tire, and one frame later isFrontAir must still
        // be true.
        GameObject.Find("Reusable Token Stack/Token 100").transform.position = tire.position - new Vector3(0f, 0.8f, 0f);
        LevelSession.Ride(Host.FrameTime);
        Assert.True(CarInfo.isFrontAir);
        // Rides frame by frame until the front wheel lands, which is when the flip is counted.
        while (CarInfo.isFrontAir)
        {
            LevelSession.Ride(Host.FrameTime);
        }

        int flips = PlayerProgression.Stats.BackFlips;
        int air = int.Parse(UIManagerGame.instance.AirScoreText.text);
        Assert.True(flips > 0);
        Assert.Equal(flips, GameEvents.FlipCount);
        Assert.Equal((500 * flips).ToString(), UIManagerGame.instance.SpinScoreText.text);
        Assert.InRange(air, 100, 300);
        // Each back flip adds 500 on top of the air score. For example, one flip with 200 air
        // gives 700 experience, and reaching level 2 uses 500 of it, which leaves 200.
        Assert.Equal(air + 500 * flips, GameEvents.instance.ExperienceCount);
        // 500 experience takes the driver to level 2.
        Assert.Equal(2, GameInfo.CurrentCharacter.CurrentLevel);
        Assert.Equal(air + 500 * flips - 500, GameInfo.CurrentCharacter.CurrentExp);
        Assert.Equal("2", Text("InGame Top Bar/Level Text"));
        Assert.True(UIManagerGame.instance.SpinScore.activeSelf);
        LevelSession.Ride(1.1f);
        Assert.False(UIManagerGame.instance.SpinScore.activeSelf);
    }

    [Fact]
    public void ThreeKnocksOnTheHeadKillTheDriverAndShowTheDeadWindow()
    {
        OpenMap();
        PlayCheckpoint1();
        // Each of the three rounds teleports the car and rides 0.6 seconds, giving one head hit
        // per round. The third hit kills, so Deaths is 1 and the dead window shows.
        for (int i = 0; i < 3; i++)
        {
            // Upside down the head meets the ground.
            Car.instance.transform.position = new Vector3(20f, -1.4f, 0f);
            Host.Step();
            LevelSession.Ride(0.6f);
        }
        Assert.True(GameManager.IsDead);
        Assert.Equal(3, PlayerProgression.Stats.TakeHit);
        Assert.Equal(1, PlayerProgression.Stats.Deaths);
        Assert.Equal(Enums.Window.Dead, GameInfo.CurrentWindow);
        Assert.True(UIManagerGame.instance.GameOverBox.activeSelf);
    }

    [Fact]
    public void TheDeadZoneBlowsUpACarThatStopsInItButNotOneDrivingThrough()
    {
        OpenMap();
        PlayCheckpoint1();
        // The car goes to 186 with 15 as the second argument and is parked at 170 0.3 seconds
        // later. Because it is still alive a second after that, the zone did not count the passing
        // car.
        Park(186f, 15f);
        LevelSession.Ride(0.3f);
        Park(170f);
        LevelSession.Ride(1f);
        Assert.False(GameManager.IsDead);

        Park(185f);
        LevelSession.Ride(1.2f);
        Assert.True(GameManager.IsDead);
        Assert.Equal(1, PlayerProgression.Stats.Deaths);
        Assert.True(UIManagerGame.instance.GameOverBox.activeSelf);
    }

    [Fact]
    public void TheFuseBurnsUpToACarThatStopsAndBlowsItUp()
    {
        OpenMap();
        PlayCheckpoint1();
        // Stopped at 50, the car survives 2 seconds but is dead after 3, so the fuse reaches it
        // somewhere between those times.
        Park(50f);
        LevelSession.Ride(2f);
        Assert.False(GameManager.IsDead);
        LevelSession.Ride(1f);
        Assert.True(GameManager.IsDead);
        Assert.Equal(Enums.Window.Dead, GameInfo.CurrentWindow);
    }

    [Fact]
    public void TheTiresBreakTheCrateAndTimeSlowsBetweenTheZones()
    {
        OpenMap();
        PlayCheckpoint1();
        // Half a second after the car is placed at the crate, the crate's sprite is off, its
        // particles play and the destructible sound has been played.
        Park(66f, 10f);
        LevelSession.Ride(0.5f);
        GameObject crate = GameObject.Find("Course/Hill/Crate");
        Assert.False(crate.GetComponent<SpriteRenderer>().enabled);
        Assert.True(crate.GetComponentInChildren<ParticleSystem>().isPlaying);
        Assert.Contains("event:/Game/Destructable", FMOD_StudioSystem.instance.Played);

        Park(117f, 10f);
        LevelSession.Ride(1f);
        Assert.Equal(0.5f, Time.timeScale);
        Park(147f, 10f);
        LevelSession.Ride(1.5f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheTutorialWaitsForEachLessonsKeyAndItsFinishMarksItDone()
    {
        // This fact starts from the menu's Play button rather than OpenMap and PlayCheckpoint1,
        // and it expects the tutorial in the level that loads.
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(2);
        Host.Tap(GameObject.Find("Curtain/Content/Play Button"));
        StepTo(Enums.Scene.Game);
        Transform prompts = GameObject.Find("Tutorial Manager/Tutorial").transform;

        // Each lesson stops time and shows its prompt until its key arrives. Gas is pressed here
        // and held until the low-gravity lesson.
        UntilTimeStops();
        Assert.True(prompts.FindChild("Tutorial GAS").gameObject.activeSelf);
        Host.Press(KeyCode.RightArrow);
        LevelSession.Ride(Host.FrameTime);
        Assert.False(prompts.FindChild("Tutorial GAS").gameObject.activeSelf);
        UntilTimeStops();
        Assert.True(prompts.FindChild("Tutorial BRAKE").gameObject.activeSelf);
        Key(KeyCode.LeftArrow);
        Assert.False(prompts.FindChild("Tutorial BRAKE").gameObject.activeSelf);
        UntilTimeStops();
        // The lesson after this second Left runs with gravity at -3. Releasing gas and then
        // tapping it restores -9.81.
        Key(KeyCode.LeftArrow);
        UntilTimeStops();
        Assert.Equal(-3f, Physics2D.gravity.y);
        Host.Release(KeyCode.RightArrow);
        LevelSession.Ride(Host.FrameTime);
        Key(KeyCode.RightArrow);
        Assert.Equal(-9.81f, Physics2D.gravity.y);
        Host.Press(KeyCode.RightArrow);
        UntilTimeStops();
        Assert.True(prompts.FindChild("Tutorial BOOST").gameObject.activeSelf);
        Host.Press(KeyCode.DownArrow);
        LevelSession.Ride(0.1f);
        Host.Release(KeyCode.DownArrow);
        Assert.Equal(2, TutorialManager.instance.BoostShots);

        for (int i = 0; i < 300 && Application.loadedLevel == (int)Enums.Scene.Game; i++)
        {
            LevelSession.Ride(Host.FrameTime);
        }
        StepTo(Enums.Scene.CutScene);
        Assert.Equal((int)Enums.Scene.CutScene, Application.loadedLevel);
        Assert.True(PlayerProgression.TutorialCompleted);
        Assert.False(GameInfo.Tutorial);
    }

    /// <summary>
    /// Rides one frame at a time until the time scale reaches 0, which is how a lesson pauses the
    /// level. After 300 frames it returns anyway, and the next prompt assertion then decides the
    /// result.
    /// </summary>
    static void UntilTimeStops()
    {
        for (int i = 0; i < 300 && Time.timeScale > 0f; i++)
        {
            LevelSession.Ride(Host.FrameTime);
        }
    }
}
