using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles all the button navigation logic inside the game.
/// </summary>
public class ButtonHandler_inGame : ButtonHandler
{

    #region VARIABLES

    //Singleton
    private static ButtonHandler_inGame _instance;    

    /// <summary>
    /// Navigation input is ignored while a tutorial is running.
    /// </summary>
    protected override bool InputEnable{
		get {
			return !GameInfo.Tutorial;
		} 
	}

    #endregion Variables

    /// <summary>
    /// Found in the scene on first access and cached. The search runs again while no such component
    /// exists.
    /// </summary>
    public static ButtonHandler_inGame Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<ButtonHandler_inGame>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Gets the buttons map.
    /// </summary>
    protected override void init()
    {
        ButtonMap_Game map = new ButtonMap_Game();
        if (map.Map != null)
        {
            // New dictionary, but the button lists inside it are the same objects as in map.Map.
            Map = new Dictionary<Enums.Window, List<ButtonInfo>>(map.Map);
        }
    }

	/// <summary>
	/// Gets the next button.
	/// </summary>
	/// <param name="arrow">Arrow.</param>
    protected override void Get(Arrow arrow)
    {
        //Don't need to load button data in the game.
        if (GameInfo.CurrentWindow == Enums.Window.Game)
        {
            // During play there is nothing to navigate, so arrows do nothing here.
            return;
        }

        //If there is only one button.
        List<ButtonInfo> candidates = buttonsInfo;

        // Up means a larger y and right a larger x. Candidates are all buttons strictly on that
        // side, not only those in the same row or column.
        switch (arrow)
        {
            case Arrow.Up:
                candidates = buttonsInfo.FindAll(X => X.y > buttonInfo.y);
                break;

            case Arrow.Down:
                candidates = buttonsInfo.FindAll(X => X.y < buttonInfo.y);
                break;

            case Arrow.Left:
                candidates = buttonsInfo.FindAll(X => X.x < buttonInfo.x);
                break;

            case Arrow.Right:
                candidates = buttonsInfo.FindAll(X => X.x > buttonInfo.x);
                break;
        }

        //No other buttons on selected side.
        if (candidates.Count == 0)
        {
            return;
        }

        buttonInfo = GetClosestButton(candidates);

        SetFingerPosition();

        //If button is not present. Find next button.
        if (CurrentButton.activeInHierarchy)
        {
            return;
        }

        // Searches again from the hidden button, so each pass moves further the same way. It stops
        // once no buttons remain on that side.
        Get(arrow);
    }

	/// <summary>
	/// Handles the hit used by finger to confirm selection.
	/// If button is disabled. Nothing will be triggered.
	/// </summary>
    protected override void GetClick()
	{
		// In the Game window, confirm opens the pause menu instead of clicking a button. The
		// refresh then loads that window's buttons.
		if (GameInfo.CurrentWindow == Enums.Window.Game) {
			GameEvents.instance.OnPauseButtonClick();
			RefreshButtons();
			return;
		}

		InGameButton InGameBUTTON = CurrentButton.GetComponent<InGameButton>();
		// Only a visible InGameButton whose BoxCollider2D is enabled is clicked.
		if (CurrentButton.activeInHierarchy && InGameBUTTON != null && InGameBUTTON.GetComponent<BoxCollider2D>().enabled) {
			InGameBUTTON.Click ();
		}

        RefreshButtons();
	}


	/// <summary>
	/// Handles the hit used by finger to go back.
	/// </summary>
	protected override void GetReturn()
	{
		GameEvents.instance.Back ();
		RefreshButtons ();
	}


	/// <summary>
	/// Refreshs the buttons.
	/// </summary>
	public void RefreshButtons()
    {
        // Reloads only when the window has changed, so repeated calls keep the current selection.
        if (currentWindow != GameInfo.CurrentWindow)
        {
            currentWindow = GameInfo.CurrentWindow;

            if (Map.ContainsKey(GameInfo.CurrentWindow))
            {
                Map.TryGetValue(GameInfo.CurrentWindow, out buttonsInfo);
                buttonInfo = InitButton(buttonsInfo);

                SetFingerPosition();
                Finger.SetActive(true);
            }
            else
            {
                // Windows with no entry in Map hide the pointer.
                Finger.SetActive(false);
            }
        }
    }   
}
