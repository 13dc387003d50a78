// Builds the splash scene: the SplashScreen with its images, which hands over to the menu scene.
using UnityEngine;

public static class SplashSceneBuilder
{
    public static void Build()
    {
        Scenes.Print("Splash scene");
        GameObject splash = new GameObject("SplashScreen");
        SplashScreen screen = splash.AddComponent<SplashScreen>();
        screen.SplashImages = new GameObject[2];
        for (int i = 0; i < screen.SplashImages.Length; i++)
        {
            screen.SplashImages[i] = new GameObject("Splash Image " + i);
            screen.SplashImages[i].AddComponent<SpriteRenderer>();
        }
    }
}
