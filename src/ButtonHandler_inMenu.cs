/*
 * Moves a selection marker between menu buttons with arrow input. A window-keyed map of ButtonInfo
 * lists, copied in init, supplies the current window's buttons, and each arrow press picks a
 * button on that side of the selected one. Clicks and back requests go to the selected Button or
 * MenuEvents, then RefreshButtons reloads the list only if GameInfo.CurrentWindow has changed.
 * Moves and clicks clear inputEnable, and a timed coroutine sets it again; InputEnable exposes the
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles all the button navigation logic inside the menu.
/// </summary>
public class ButtonHandler_inMenu : ButtonHandler
{

    #region VARIABLES

    //Singleton
    private static ButtonHandler_inMenu _instance;

    /// <summary>
    /// The two markers are toggled together, so exactly one is active, chosen by the selected
    /// entry's verticalScroll flag.
    /// </summary>
    public GameObject Finger_UI;
    public GameObject Finger_Scroll;

    /// <summary>
    /// UICamera gives the horizontal viewport checks and ScrollCamera the vertical ones.
    /// </summary>
    public Camera UICamera;
    public Camera ScrollCamera;

    //Prevents double click on buttons with animations.
    private bool inputEnable = true;

    protected override bool InputEnable
    {
        get
        {
            return inputEnable;
        }
    }

    #endregion Variables

    public static ButtonHandler_inMenu Instance
    {
        get
        {
            if (_instance == null)
            {
                // Searched on first access only; the found component is cached in _instance.
                _instance = GameObject.FindObjectOfType<ButtonHandler_inMenu>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Gets the buttons map.
    /// </summary>
    protected override void init()
    {
        ButtonMap_Menu map = new ButtonMap_Menu();
        if (map.Map != null)
        {
            // The new Dictionary copies the entries; if map.Map is null, Map keeps its earlier
            // value.
            Map = new Dictionary<Enums.Window, List<ButtonInfo>>(map.Map);
        }

        // Loads the starting window's buttons, but only when currentWindow differs from
        // GameInfo.CurrentWindow.
        RefreshButtons();
    }

	/// <summary>
	/// Gets the next button.
	/// </summary>
    protected override void Get(Arrow arrow)
    {
        // Blocks further arrow input for 0.1 seconds after each move.
        inputEnable = false;
        StartCoroutine(SetInPutEnable(0.1f));

        //If there is only one button.
        List<ButtonInfo> candidates = buttonsInfo;

        switch (arrow)
        {
            case Arrow.Up:
                // Only buttons strictly on the arrow's side qualify; from y = 1, Up keeps a button
                // at y = 2 and drops those at y = 1 or 0.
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

        //Button should be in full screen.
        if (GameInfo.CurrentWindow == Enums.Window.EpisodeSelector && (arrow == Arrow.Left || arrow == Arrow.Down))
        {
            // Starts at 100, so only on-screen candidates nearer than 100 units can be chosen; if
            // none is, buttonInfo stays unchanged.
            float distance = 100;

            foreach (ButtonInfo button in candidates)
            {
                GameObject _buttonObject = transform.FindChild(button.path).gameObject;
                float UiButtonDistance =
                    UICamera.WorldToViewportPoint(_buttonObject.transform.position).x;
                // A viewport x between 0 and 1 means the button's position is horizontally inside
                // the UI camera's view.
                if (UiButtonDistance < 1 && UiButtonDistance > 0)
                {
                    float Gap = Vector3.Distance(CurrentButton.transform.position, _buttonObject.transform.position);
                    if (Gap < distance)
                    {
                        buttonInfo = button;
                        distance = Gap;
                    }
                }
            }
        }
        else if (GameInfo.CurrentWindow == Enums.Window.Garage && Mathf.Approximately(0, buttonInfo.x)
            && Mathf.Approximately(0, buttonInfo.y))
        {
            // In the Garage, the button at (0, 0) turns Left and Right into car switching and
            // keeps the selection where it is.
            if (arrow == Arrow.Right)
            {
                MenuEvents.instance.ShowNextCar();
            }
            else if (arrow == Arrow.Left)
            {
                MenuEvents.instance.ShowPreviousCar();
            }
            else
            {
                buttonInfo = GetClosestButton(candidates);
            }
        }
        else
        {
            buttonInfo = GetClosestButton(candidates);
        }

        SetFingerPosition();

        //If button is not present. Find next button.
        if (CurrentButton.activeInHierarchy)
        {
            return;
        }

        // An inactive button is skipped by searching again from it in the same direction; the
        // search stops once no candidates remain on that side.
        Get(arrow);
    }

    /// <summary>
    /// Handles the hit of finger on button.
    /// If button is disabled. Nothing will be triggered.
    /// </summary>
    protected override void GetClick()
    {
        // Stays false until the coroutine ends: 0.75 seconds on the Start window, buttonInfo.time
        // elsewhere.
        inputEnable = false;

        if (GameInfo.CurrentWindow == Enums.Window.Start)
        {
            StartButtonClick();

            StartCoroutine(SetInPutEnable(0.75f));
        }
        else
        {
            Button BUTTON = CurrentButton.GetComponent<Button>();
            if (CurrentButton.activeInHierarchy && BUTTON != null && BUTTON.GetComponent<BoxCollider2D>().enabled)
            {
                BUTTON.Click();
            }

            StartCoroutine(SetInPutEnable(buttonInfo.time));
        }
        // Picks up any window change the click or Back caused.
        RefreshButtons();

    }

    /// <summary>
    /// Go to previous window.
    /// </summary>
    protected override void GetReturn()
    {
        MenuEvents.instance.Back();
        RefreshButtons();
    }

    protected override void SetFingerPosition()
    {
        base.SetFingerPosition();

        // Scrolling and marker toggling are skipped for an inactive button, which Get then moves
        // past.
        if (!CurrentButton.activeInHierarchy)
        {
            return;
        }

        // For some screen we need to scroll to key point to make it visible in UI.
        if (buttonInfo.scroll)
        {
            CheckIfButtonShowInScreen(CurrentButton);
        }



        Finger_UI.SetActive(!buttonInfo.verticalScroll);
        Finger_Scroll.SetActive(buttonInfo.verticalScroll);
    }

    /// <summary>
    /// Refreshs the buttons.
    /// </summary>
    public void RefreshButtons()
    {
        if (currentWindow != GameInfo.CurrentWindow)
        {
            currentWindow = GameInfo.CurrentWindow;

            if (Map.ContainsKey(GameInfo.CurrentWindow))
            {
                Map.TryGetValue(GameInfo.CurrentWindow, out buttonsInfo);
                buttonInfo = InitButton(buttonsInfo);

                SetFingerPosition();
                // Repeated here because SetFingerPosition returns early when the first button is
                // inactive.
                Finger_UI.SetActive(!buttonInfo.verticalScroll);
                Finger_Scroll.SetActive(buttonInfo.verticalScroll);
            }
        }
    }

    /// <summary>
    /// Checks if button showInScreen.
    /// </summary>
    /// <param name="BUTTON">Game object.</param>
    private void CheckIfButtonShowInScreen(GameObject BUTTON)
    {
        if (buttonInfo.verticalScroll)
        {
            float buttonDistance = ScrollCamera.WorldToViewportPoint(BUTTON.transform.position).y;

            // Scrolls when the button sits near the top or bottom, e.g. a viewport y of 0.95 or
            // 0.1.
            if (buttonDistance < 0.15 || buttonDistance > 0.9)
            {
                BUTTON.GetComponentInParent<VerticalScroll>().ShowGameObject(BUTTON);
            }
        }
        else
        {
            float buttonDistance = UICamera.WorldToViewportPoint(BUTTON.transform.position).x;

            // The left margin is narrower than the right: an x of 0.03 scrolls, 0.06 does not.
            if (buttonDistance < 0.05 || buttonDistance > 0.9)
            {
                BUTTON.GetComponentInParent<TVMapScroll>().ShowTargetPoint(BUTTON);
            }
        }


    }

    /// <summary>
    /// Triggers the start button clicked event.
    /// </summary>
    private void StartButtonClick()
    {
        // The Start window's play button is found by its scene path on every click, not through
        // the map.
        Button START = GameObject.Find("Curtain/Content/Play Button").GetComponent<Button>();
        START.Click();
    }

    /// <summary>
    /// Sets the input enable.
    /// </summary>
    /// <param name="time">Time.</param>
    private IEnumerator SetInPutEnable(float time)
    {
        // WaitForSeconds uses scaled time, so the delay lengthens or pauses with Time.timeScale.
        yield return new WaitForSeconds(time);
        inputEnable = true;
    }
}
