// The host's part: registers a builder for each scene in the build order of Enums.Scene.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Defaults to an empty delegate, so builders can call Print without a null check; assigning a
    /// handler lets the caller receive each builder's scene label.
    /// </summary>
    public static Action<string> Print = delegate { };

    public static void Register()
    {
        // Each registration pairs the Enums.Scene value, cast to int, with a scene name and the
        // builder method that fills that scene.
        Host.RegisterScene((int)Enums.Scene.Splash, "SplashScene", SplashSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Menu, "MenuScene", MenuSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Init, "InitScene", InitSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Preloader, "PreloaderScene", PreloaderSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Game, "GameScene", GameSceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.Daily, "DailyScene", DailySceneBuilder.Build);
        Host.RegisterScene((int)Enums.Scene.CutScene, "CutScene", CutSceneBuilder.Build);
    }

    // ---------------------------------------------------------------
    // The parts the builders make their objects of
    // ---------------------------------------------------------------

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale rather than
        // preserving its world placement, so a new child sits at its parent's origin.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    public static GameObject Inactive(GameObject go)
    {
        // Returns the same object so calls can nest, as in Inactive(Child(root, "Panel")).
        go.SetActive(false);
        return go;
    }

    public static SpriteRenderer AddSprite(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<SpriteRenderer>();
    }

    // A TextMesh comes with its MeshRenderer.
    public static TextMesh AddText(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<TextMesh>();
    }

    public static Sprite Blank(string name)
    {
        // The sprite carries only its name and has no texture assigned.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    public static FMODAsset Sound(string path)
    {
        // Only the path is set; the asset's other fields keep their defaults.
        FMODAsset asset = new FMODAsset();
        asset.path = path;
        return asset;
    }
}
