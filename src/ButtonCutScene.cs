/*
 * Cutscene continue button. It starts hidden and unclickable, then EnableButton shows it after 4.5
 * s, or 10 s in the Menu episode. A click closes the curtain, picks Game or Menu as the next scene
 * from the previous window, and loads the preloader 0.75 s later. When the next scene is the menu,
 * a rate dialog is shown first, except in the Menu and Hillbilly episodes.
 */
using UnityEngine;
public class ButtonCutScene : ButtonHandler
{
    private bool Enabled = false;
	void OnMouseUpAsButton()
    {
        Enabled = false;
        // The collider is turned off at once so that a second click cannot start the transition
        // again.
        collider2D.enabled = false;
        CurtainPanel.instance.Toggle();

        if (GameInfo.PreviousWindow == Enums.Window.EpisodeSelector)
        {
            GameInfo.NextScene = Enums.Scene.Game;
        }
        else
        {
            GameInfo.NextScene = Enums.Scene.Menu;
        }


        Invoke("LoadNextScene", 0.75f);
    }

    void AskForRate()
    {
        if (GameInfo.CurrentEpisodeData.Code == Enums.Episode.Menu || GameInfo.CurrentEpisodeData.Code == Enums.Episode.Hillbilly)
        {
            return;
        }

        VkSDK.Instance.ShowRateDialog();
        Debug.Log( "Ask for rate");
        Debug.Log( "Open rate window");

    }
    void LoadNextScene()
    {
        if (GameInfo.NextScene == Enums.Scene.Menu)
        {
            AskForRate();
        }

        // Always loads PreloaderScene, and the real target travels in GameInfo.NextScene.
        Application.LoadLevel("PreloaderScene");
    }

    void EnableButton()
    {
        Enabled = true;
        collider2D.enabled = true;
        this.GetComponent<MeshRenderer>().enabled = true;

        var translatableComponent = this.GetComponent<Translatable>();
        // Applies the text for its current key again now that the renderer is visible.
        translatableComponent.ChangeText(translatableComponent.Key, false);
    }

    protected override bool InputEnable
    {
        get
        {

            return Enabled;
        }
    }
    protected override void init()
    {
        collider2D.enabled = false;
        this.GetComponent<MeshRenderer>().enabled = false;

        if (GameInfo.CurrentEpisodeData.Code != Enums.Episode.Menu)
        {
            Invoke("EnableButton", 4.5f);
        }
        else
        {
            Invoke("EnableButton", 10f);
        }
    }

    protected override void GetClick()
    {
        OnMouseUpAsButton();
        Enabled = false;
    }
}
