// Builds the preloader scene: the Preloader, which loads GameInfo.NextScene.
using UnityEngine;

public static class PreloaderSceneBuilder
{
    public static void Build()
    {
        Scenes.Print("Preloader scene");
        new GameObject("Preloader").AddComponent<Preloader>();
    }
}
