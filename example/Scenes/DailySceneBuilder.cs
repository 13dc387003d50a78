// Builds the daily challenge scene: the main camera that the daily sound plays at, and the daily
// sound manager with the music and the head-hit effect it loads.
using UnityEngine;
using static Scenes;

public static class DailySceneBuilder
{
    public static void Build()
    {
        Scenes.Print("Daily challenge scene");

        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>().orthographicSize = 5;

        DailySoundManager sound = new GameObject("Daily Sound Manager").AddComponent<DailySoundManager>();
        sound.DailyMusic = Sound("event:/Daily/Music");
        sound.HeadHitAsset = Sound("event:/Daily/HeadHit");
    }
}
