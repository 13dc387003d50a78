/*
 * Walks the episode map from the main menu: checkpoint stars and locks, the level preview with its
 * challenges, best time, fuel cost and car tip, the boss dialog's requirement ticks and rewards,
 * and the Play buttons that spend fuel and load the next scenes. Progress is written into
 * PlayerProgression before the map or a dialog opens, and the boss dialog shows changes only when
 * opened again. Shown reads a SpriteRenderer's enabled flag, so a sprite can exist and still count
 * as hidden.
 */
using UnityEngine;
using Xunit;

public class MapTests : MenuSceneTest
{
    /// <summary>
    /// Path prefix for the first episode's checkpoints on the map.
    /// </summary>
    const string Map = "Episode Panel/Map Holder/Episode 1/";

    /// <summary>
    /// The 2.5 s run lets the map come in before its checkpoints are tapped.
    /// </summary>
    static void OpenMap()
    {
        OpenMainMenu();
        Tap("Bottom Bar/Next Button");
        Host.Run(2.5f);
    }

    static string Sprite(string path)
    {
        // The sprite name carries the star count checked below: Star Icon 2 after two objectives,
        // Star Icon 0 after none.
        return GameObject.Find(path).GetComponent<SpriteRenderer>().sprite.name;
    }

    static bool Shown(string path)
    {
        return GameObject.Find(path).GetComponent<SpriteRenderer>().enabled;
    }

    [Fact]
    public void TheMapShowsUnlockedCheckpointsAndStarsAndPlaySpendsFuelAndHandsTheCarOver()
    {
        OpenMainMenu();
        CheckpointData first = PlayerProgression.Episodes[0].Checkpoints[0];
        // Two objectives done give checkpoint 1 its 2-star sprite and the preview's second star
        // but not its third; checkpoint 2 is unlocked with none done, and checkpoint 3 stays
        // locked, so its tap leaves the map open.
        first.Objectives[0].Done = first.Objectives[1].Done = true;
        // 42.5 s shows as 00:42.50: minutes, seconds and hundredths.
        first.BestTime = 42.5f;
        PlayerProgression.Episodes[0].Checkpoints[1].Unlocked = true;
        Tap("Bottom Bar/Next Button");
        Host.Run(2.5f);
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
        Assert.Equal("Star Icon 2", Sprite(Map + "Checkpoint 1/Stars Sprite"));
        Assert.Equal("Star Icon 0", Sprite(Map + "Checkpoint 2/Stars Sprite"));
        Tap(Map + "Checkpoint 3");
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);

        Tap(Map + "Checkpoint 1");
        Assert.Equal(Enums.Window.LevelPreview, GameInfo.CurrentWindow);
        Assert.Equal("Beat the time 0:35", Text("Level Panel/Challenge 2/Challenge Text"));
        Assert.Equal("Take no damage", Text("Level Panel/Challenge 3/Challenge Text"));
        Assert.True(Shown("Level Panel/2nd Star Sprite"));
        Assert.False(Shown("Level Panel/3rd Star Sprite"));
        Assert.Equal("Best time 00:42.50", Text("Level Panel/Best Time Text") + " " + Text("Level Panel/Best Time"));
        Assert.Equal("1", Text("Level Panel/Play Button/Play Checkpoint Sprite/Fuel Cost Text"));
        Assert.Equal("Low Rider 125", Text("Level Panel/Tip_Car/Name") + " " + Text("Level Panel/Tip_Car/Buy_button/text"));

        // Play takes the 1 fuel shown on the button from a full 10, and by the time the preloader
        // is loaded the 9 is saved in PlayerPrefs under FUEL.
        Tap("Level Panel/Play Button");
        Assert.Equal(9, PlayerProgression.Fuel);
        StepTo(Enums.Scene.Preloader);
        Assert.Equal("9", PlayerPrefs.GetString("FUEL"));
        StepTo(Enums.Scene.Game);
        // In the game scene the car prefab that GameInfo holds is parented under the Car Deliverer
        // object.
        Assert.Same(GameObject.Find("Car Deliverer"), GameInfo.CarPrefab.transform.parent.gameObject);
    }

    [Fact]
    public void TheBossWaitsForTheEpisodesStarsThenPlaysThroughTheCutScene()
    {
        OpenMap();
        // Checkpoint 6 opens the boss dialog: with nothing done there is no Available Container,
        // the star cell reads 0/10, both level and star ticks are off, and the two rewards are
        // listed.
        Tap(Map + "Checkpoint 6");
        Assert.Equal(Enums.Window.BossPreview, GameInfo.CurrentWindow);
        Assert.Null(GameObject.Find("Boss Panel/Available Container"));
        Assert.Equal("0/10", Text("Boss Panel/Not Available Container/Star Cell/Star Text"));
        Assert.Equal("New car", Text("Boss Panel/Block Container/Reward Text Icon(Clone)/Reward Text"));
        Assert.Equal("5000", Text("Boss Panel/Block Container/Reward Value Icon(Clone)/Reward Text"));
        Assert.False(Shown("Boss Panel/Not Available Container/Level Ok Icon"));
        Tap("Boss Panel/Close Button");

        // Each tick follows its own requirement when the dialog opens again.
        PlayerProgression.Episodes[0].Checkpoints[5].Unlocked = true;
        Tap(Map + "Checkpoint 6");
        Assert.True(Shown("Boss Panel/Not Available Container/Level Ok Icon"));
        Assert.False(Shown("Boss Panel/Not Available Container/Star Ok Icon"));
        Tap("Boss Panel/Close Button");

        // Every checkpoint unlocked with all objectives done meets both requirements, so the
        // Available Container and its Play Button appear.
        foreach (CheckpointData checkpoint in PlayerProgression.Episodes[0].Checkpoints)
        {
            checkpoint.Unlocked = true;
            foreach (Objective objective in checkpoint.Objectives)
                objective.Done = true;
        }
        // A beaten boss says so in place of its rewards; an unbeaten one shows them again.
        PlayerProgression.Episodes[0].BossBeaten = true;
        Tap(Map + "Checkpoint 6");
        Assert.Equal("Boss already beaten", Text("Boss Panel/Rewards Text"));
        Tap("Boss Panel/Close Button");
        PlayerProgression.Episodes[0].BossBeaten = false;
        Tap(Map + "Checkpoint 6");
        Assert.NotEqual("Boss already beaten", Text("Boss Panel/Rewards Text"));
        Assert.Equal("1", Text("Boss Panel/Available Container/Play Button/Fuel Cost Text"));
        // The boss Play costs 1 fuel, sets BossBattle and, after the preloader, loads the cut
        // scene.
        Tap("Boss Panel/Available Container/Play Button");
        Assert.Equal(9, PlayerProgression.Fuel);
        Assert.True(GameInfo.BossBattle);
        StepTo(Enums.Scene.Preloader);
        StepTo(Enums.Scene.CutScene);
    }

    [Fact]
    public void PlayWithTooLittleFuelOpensTheFuelWindowInstead()
    {
        OpenMap();
        // With no fuel, Play opens the fuel window in place of the level panel, spends nothing and
        // stays in the menu scene.
        PlayerProgression.Fuel = 0;
        Tap(Map + "Checkpoint 1");
        Tap("Level Panel/Play Button");
        Host.Run(1f);
        Assert.Equal(Enums.Window.Fuel, GameInfo.CurrentWindow);
        Assert.False(UIManagerMenu.instance.LevelPanel.activeSelf);
        Assert.Equal(0, PlayerProgression.Fuel);
        Assert.Equal((int)Enums.Scene.Menu, Application.loadedLevel);
    }
}
