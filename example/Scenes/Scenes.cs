// The host's part: registers a builder for each scene in the build order of Enums.Scene.
using System;
using UnityEngine;

public static class Scenes
{
    public static Action<string> Print = delegate { };

    public static void Register()
    {
        Host.RegisterScene((int)Enums.Scene.Splash, "SplashScene", SplashSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Menu, "MenuScene", MenuSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Init, "InitScene", InitSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Preloader, "PreloaderScene", PreloaderSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Game, "GameScene", GameSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Daily, "DailyScene", DailySceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.CutScene, "CutScene", CutSceneBuilder.Build);
    }
}
