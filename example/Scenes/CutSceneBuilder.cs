// Builds the cut scene (before and after a boss, after the tutorial): the font that the continue
// button's text takes, and the continue button, which shows after its delay and leads to the game
// or the menu through the preloader.
using UnityEngine;

public static class CutSceneBuilder
{
    public static void Build()
    {
        Scenes.Print("Cut scene: " + GameInfo.CutScene + " of " + GameInfo.CurrentEpisodeData.Code);

        FontManager fontManager = new GameObject("Font Manager").AddComponent<FontManager>();
        fontManager.DefaultFont = new Font();
        fontManager.DefaultFont.name = "Default Font";

        GameObject button = new GameObject("Continue Button");
        button.AddComponent<BoxCollider2D>();
        button.AddComponent<Translatable>().Key = "Common.Next";
        button.AddComponent<ButtonCutScene>();
    }
}
