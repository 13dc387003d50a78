/*
 * Turns a sprite object with a 2D collider into a pressable menu control. Unity's mouse callbacks
 * drive it: OnMouseDown records the press point in world space, marks this object as MenuEvents'
 * pressed button, and squashes or tints the sprite. For scrollable buttons, Update compares the
 * current touch with that point and, past a small distance, sets the shared MenuEvents.IsScrolling
 * so the press counts as a scroll. OnMouseUpAsButton then restores the look and, unless scrolling,
 * routes the click by collider tag to a MenuEvents handler and plays the chosen sound. Reset
 * clears the drag state and the shared scrolling flag after each release.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using System;

/// <summary>
/// <para>This class tags the button as an interactive object thats triggers the event of the button.</para>
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Button : MonoBehaviour
{
    /// <summary>
    /// Child object whose scale and SpriteRenderer color show the pressed state; Start fills it in
    /// when it is left unassigned.
    /// </summary>
    public GameObject ButtonSpriteObject;
    /// <summary>
    /// When false, pressing leaves the sprite's scale unchanged; Recolor does the same for its
    /// color.
    /// </summary>
    public bool Rescale = true;
    public bool Recolor = true;
    public bool Selected;
    /// <summary>
    /// Only scrollable buttons run the touch-distance check in Update; the others never set
    /// IsScrolling themselves.
    /// </summary>
    public bool Scrollable;
    public Enums.ScrollDirection ScrollDirection;
    /// <summary>
    /// Integer payload read at click time: the credits branch passes it on, and the event_content
    /// branch uses it as the index into PlayerProgression.EventsBought.
    /// </summary>
    public int Parameter;

    /// <summary>
    /// True from OnMouseDown until the release, or until Update decides the gesture is a scroll;
    /// the hover callbacks react only while it is set.
    /// </summary>
    bool isDragging;
    /// <summary>
    /// Rest scale of the sprite, captured in Start and recaptured in OnMouseEnter; releases and
    /// exits write it back.
    /// </summary>
    Vector3 originalSize;
    /// <summary>
    /// Pressed scale; OnMouseExit sets it equal to originalSize, which is the marker OnMouseEnter
    /// checks before applying the pressed look again.
    /// </summary>
    Vector3 currentSize;
    Vector2 originalPosition;
    Vector2 newPosition;

    GameObject pressedButton;
    /// <summary>
    /// Setting this to true also switches the BoxCollider2D off, so Unity stops sending mouse
    /// callbacks and the button cannot be clicked; Update keeps the sprite faded while it is set.
    /// </summary>
    public bool Disabled { get { return _disabled; } set { _disabled = value; var collider = gameObject.GetComponent<BoxCollider2D>(); if (collider != null) { collider.enabled = !value; } } }
    /// <summary>
    /// Signed drag distance along ScrollDirection in world units, measured from dragStart.
    /// </summary>
    float distanceScrolled;

    /// <summary>
    /// Extra payloads handed to the use_gems and reclaim handlers; whoever sets up the button must
    /// fill them in.
    /// </summary>
    public Component ComponentParameter { get; set; }
    public object ObjectParameter { get; set; }

    /// <summary>
    /// World-space point of the press, the origin for distanceScrolled.
    /// </summary>
    Vector2 dragStart;
    private bool _disabled;

    void Start()
    {
        // When no sprite object was assigned, looks for a SpriteRenderer on this object or its
        // children, and otherwise creates a new empty object so the scale writes have a target.
        if (ButtonSpriteObject == null)
        {
            SpriteRenderer sprite = gameObject.GetComponentInChildren<SpriteRenderer>();
            if (sprite != null) ButtonSpriteObject = sprite.gameObject;
        }
        if (ButtonSpriteObject == null)
        {
            ButtonSpriteObject = new GameObject();
            ButtonSpriteObject.name = "SpurdoButton";
        }
        // Taken after the sprite object is settled, so the squash and restore steps use the scale
        // set in the scene.
        originalSize = ButtonSpriteObject.transform.localScale;
    }

    void Update()
    {
        // Reads only the first touch, so this check runs on touch input and not on a mouse drag.
        if (Scrollable && isDragging && Input.touchCount > 0)
        {
            Vector2 tapPosition = Input.GetTouch(0).position;
            MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(tapPosition);
            // An unrecognised direction falls back to horizontal measurement.
            switch (ScrollDirection)
            {
                case Enums.ScrollDirection.Horizontal:
                    distanceScrolled = MenuEvents.MouseWP.x - dragStart.x;
                    break;
                case Enums.ScrollDirection.Vertical:
                    distanceScrolled = MenuEvents.MouseWP.y - dragStart.y;
                    break;
                default:
                    distanceScrolled = MenuEvents.MouseWP.x - dragStart.x;
                    break;
            }
            MenuEvents.OldMouseWP = MenuEvents.MouseWP;

            // Example: horizontal, dragStart.x 1.00 and a touch at 1.10 gives 0.10 > 0.075, so the
            // press turns into a scroll; clearing isDragging stops this check, and IsScrolling
            // makes OnMouseUpAsButton skip the click.
            if (Mathf.Abs(distanceScrolled) > 0.075f)
            {
                isDragging = false;
                MenuEvents.IsScrolling = true;
            }
        }

        // Runs every frame, so any color restored by a release is overwritten again while the
        // button stays disabled.
        if (Disabled)
        {
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }

    void OnMouseDown()
    {
        // Registering the pressed object lets OnMouseEnter and OnMouseExit tell whether the
        // pointer belongs to this button's press.
        MenuEvents.instance.PressedButton = gameObject;
        dragStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        MenuEvents.MouseWP = dragStart;

        isDragging = true;
        // Builds the pressed scale from the rest scale by shrinking only y: a rest scale of (1, 1,
        // 1) becomes (1, 0.8, 1).
        currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
        currentSize.y *= 0.8f;
        if (Rescale) ButtonSpriteObject.transform.localScale = currentSize;
        if (Recolor) ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
    }

    void OnMouseUp()
    {
        // Clears the drag state and the shared scrolling flag, then drops the pressed-button
        // registration and restores the sprite.
        Reset();
        MenuEvents.OldMouseWP = MenuEvents.MouseWP;
        MenuEvents.instance.PressedButton = null;

        if (Rescale) ButtonSpriteObject.transform.localScale = originalSize;
        if (Recolor) ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
    }

    void OnMouseEnter()
    {
        // Re-applies the pressed look when the pointer comes back onto the button it was pressed
        // on, but only after OnMouseExit restored it (currentSize equal to originalSize) and while
        // no scroll is under way.
        if (isDragging && MenuEvents.instance.PressedButton == gameObject
            && currentSize == originalSize && !MenuEvents.IsScrolling)
        {
            // Recaptures the rest scale from the sprite's current, already restored scale before
            // shrinking it again.
            originalSize = ButtonSpriteObject.transform.localScale;
            currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
            currentSize.y *= 0.8f;
            if (Rescale) ButtonSpriteObject.transform.localScale = currentSize;
            if (Recolor) ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }

    void OnMouseExit()
    {
        // Leaving the button mid-press restores its look but keeps isDragging, so the press can
        // resume when the pointer comes back.
        if (isDragging && MenuEvents.instance.PressedButton == gameObject)
        {
            if (Rescale) ButtonSpriteObject.transform.localScale = originalSize;
            currentSize = originalSize;
            if (Recolor) ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    /// <summary>
    /// Handles a release over the same collider the press began on. The look is restored first; the
    /// tag chain runs only when no scroll was detected, and the first matching tag wins. UISound
    /// starts as Default, and each branch may replace it directly, through a ref argument, or from
    /// a handler's return value; the single PlayClickSound call after the chain plays it.
    /// </summary>
    void OnMouseUpAsButton()
    {

        if (Rescale) ButtonSpriteObject.transform.localScale = originalSize;
        if (Recolor) ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        if (!MenuEvents.IsScrolling)
        {

            Enums.UISounds UISound = Enums.UISounds.Default;
            if (collider2D.CompareTag("play_button"))
            {
                UISound = Enums.UISounds.Curtain;
                MenuEvents.instance.OnPlayButtonClicked(gameObject);
            }
            else if (collider2D.CompareTag("close_button"))
                MenuEvents.instance.OnCloseButtonClick(transform.parent.gameObject);
            else if (collider2D.CompareTag("options_button"))
                MenuEvents.instance.OnOptionsButtonClick();
            else if (collider2D.CompareTag("close_button"))
                MenuEvents.instance.OnCloseButtonClick(transform.parent.gameObject);
            else if (collider2D.CompareTag("checkpoint_button"))
                MenuEvents.instance.OnCheckpointButtonClick(gameObject);
            else if (collider2D.CompareTag("next_button"))
                MenuEvents.instance.OnNextButtonClick(ref UISound);
            else if (collider2D.CompareTag("previous_button"))
                MenuEvents.instance.OnPreviousButtonClick();
            else if (collider2D.CompareTag("shop_button"))
                MenuEvents.instance.OnShopButtonClick(transform.parent.gameObject);
            else if (collider2D.CompareTag("sfx_button"))
                MenuEvents.instance.OnSFXButtonClick(gameObject);
            else if (collider2D.CompareTag("music_button"))
                MenuEvents.instance.OnMusicButtonClick(gameObject);
            else if (collider2D.CompareTag("exit_button"))
                MenuEvents.instance.OnExitButtonClick();
            else if (collider2D.CompareTag("more_games_button"))
            {
                Application.OpenURL("market://search?q=pub:Bellaria Games");
            }
            else if (collider2D.CompareTag("privacy_button"))
                Application.OpenURL("http://www.game-studio.example/privacypolicy.html");
            else if (collider2D.CompareTag("team_button"))
                Application.OpenURL("http://www.game-studio.example/credits.html");
            else if (collider2D.CompareTag("google_play_button"))
            {

            }
            else if (collider2D.CompareTag("credits_button"))
            {
                // Hands the button's integer Parameter to the credit handler.
                MenuEvents.instance.OnCreditButtonClick(gameObject.GetComponent<Button>().Parameter);
            }
            else if (collider2D.CompareTag("premium_credits_button"))
            {
                // One named special object sends null; any other object looks up the purchasable
                // item whose Name equals this object's name, and List.Find yields null when
                // nothing matches.
                if (collider2D.gameObject.name != "Secret Buy Gems Button")
                    MenuEvents.instance.OnPremiumCreditButtonClick(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name.Equals(gameObject.name)));
                else
                    MenuEvents.instance.OnPremiumCreditButtonClick(null);
            }
            else if (collider2D.CompareTag("car_button"))
            {
                // The CarItem and CharacterItem components on this object identify what was
                // clicked; the handlers may change the sound through the ref argument.
                MenuEvents.instance.OnCarButtonClick(gameObject.GetComponent<CarItem>(), ref UISound);
            }
            else if (collider2D.CompareTag("character_button"))
            {
                MenuEvents.instance.OnCharacterButtonClick(gameObject.GetComponent<CharacterItem>(), ref UISound);
            }
            else if (collider2D.CompareTag("garage_button"))
            {
                UISound = Enums.UISounds.Splitter;
                MenuEvents.instance.OnGarageButtonClick();
            }
            else if (collider2D.CompareTag("character_panel_button"))
            {
                UISound = Enums.UISounds.Splitter;
                MenuEvents.instance.OnCharacterButtonClick();
            }
            else if (collider2D.CompareTag("sign_in_panel_button"))
            {
                UISound = Enums.UISounds.Splitter;
                MenuEvents.instance.OnSigninPanelButtonClick();
            }
            else if (collider2D.CompareTag("sign_in_button"))
            {
                MenuEvents.instance.OnSigninButtonClick();
            }
            else if (collider2D.CompareTag("upgrade_button"))
            {
                // While the shop tutorial is on its upgrade-speed step, the click goes to the
                // tutorial handler, advances the tutorial and returns at once, so the shared click
                // sound and the final Reset are not reached for this click.
                if (!PlayerProgression.ShopTutorialCompleted && GameInfo.TutorialShop == Enums.TutorialShopState.UpgradeSpeed)
                {
                    MenuEvents.instance.OnShopTutorialUpgradeSpeedClick(ref UISound);
                    TutorialShopManager.instance.ChangeState();
                    return;
                }
                else
                {
                    MenuEvents.instance.OnUpgradeButtonClick(gameObject.GetComponent<UpgradeItem>(), ref UISound);
                }
            }
            else if (collider2D.CompareTag("freakstuff_button"))
            {
				MenuEvents.instance.OnFreakStuffButtonClick(gameObject, ref UISound);
             	// After the freak-stuff handler runs, a click during the tutorial's Helmet step
             	// also advances the tutorial.
             	if (!PlayerProgression.ShopTutorialCompleted &&
					GameInfo.TutorialShop == Enums.TutorialShopState.Helmet) {
					TutorialShopManager.instance.ChangeState ();
             }
            }
            else if (collider2D.CompareTag("car_tab"))
            {
                UISound = Enums.UISounds.Tab;
                MenuEvents.instance.TabButtonClick(Enums.Tab.Car);
            }
            else if (collider2D.CompareTag("character_tab"))
            {
                UISound = Enums.UISounds.Tab;
                MenuEvents.instance.TabButtonClick(Enums.Tab.Character);
            }
            else if (collider2D.CompareTag("freak_tab"))
            {
                UISound = Enums.UISounds.Tab;
                MenuEvents.instance.TabButtonClick(Enums.Tab.FreakStuff);
                // Switching to this tab during the tutorial's FreakShop step advances the
                // tutorial.
                if (!PlayerProgression.ShopTutorialCompleted &&
					GameInfo.TutorialShop == Enums.TutorialShopState.FreakShop) {
					TutorialShopManager.instance.ChangeState ();
				}
            }
            else if (collider2D.CompareTag("play_checkpoint_button"))
            {
                MenuEvents.instance.OnPlayCheckpointButtonClick(ref UISound);
            }
            else if (collider2D.CompareTag("stats_button"))
            {
                MenuEvents.instance.OnStatsButtonClick();
            }
            else if (collider2D.CompareTag("mask"))
            {
                MenuEvents.instance.OnCloseButtonClick(gameObject.transform.parent.gameObject);
            }
            else if (collider2D.CompareTag("fuel_button"))
            {
                UISound = Enums.UISounds.Gasoline;
                MenuEvents.instance.OnFuelButtonClick();
            }
            else if (collider2D.CompareTag("daily_dropdown_button"))
            {
                MenuEvents.instance.OnDailyDropDownClicked(gameObject);
            }
            else if (collider2D.CompareTag("game_center_button"))
            {
        
            }
            else if (collider2D.CompareTag("daily_challenge_button"))
            {
                string nextDailyChallengeString = PlayerPrefs.GetString("NextDailyChallenge");
                DateTime nextDailyChallenge;
                // When the stored value is missing or cannot be parsed, nextDailyChallenge stays
                // DateTime.MinValue, so the challenge counts as ready.
                DateTime.TryParse(nextDailyChallengeString, out nextDailyChallenge);
                // The challenge opens only once the current time is past the stored time; opening
                // stores now plus one day, saves it right away, and hides the parent panel.
                if (DateTime.Now.CompareTo(nextDailyChallenge) > 0)
                {
                    Debug.Log("Daily");
                    nextDailyChallenge = DateTime.Now.AddDays(1);
                    // Written with DateTime.ToString and read back with DateTime.TryParse, both
                    // using the current culture's format.
                    PlayerPrefs.SetString("NextDailyChallenge", nextDailyChallenge.ToString());
                    PlayerPrefs.Save();
                    MenuEvents.instance.OnDailyChallengeButtonClicked();

                    Debug.Log(nextDailyChallenge.Subtract(DateTime.Now).TotalSeconds + " To next daily open");
                    transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    Debug.Log("Not Ready yet" + nextDailyChallenge.Subtract(DateTime.Now).Seconds);
                }
            }
            else if (collider2D.CompareTag("use_gems_button"))
            {
                // The handler's return value becomes the click sound.
                UISound = MenuEvents.instance.OnUseGemsButtonClicked(ComponentParameter);
            }
            else if (collider2D.CompareTag("watch_ad_button"))
            {
                // Calls the purchase service's gas-success path directly with a fixed identifier,
                // not through MenuEvents.
                DDService.OnPurchaseGasSuccess("watch_ad");
            }
            else if (collider2D.CompareTag("achievements_tab_button"))
            {
                MenuEvents.instance.OnAchievementsTabClicked();
            }
            else if (collider2D.CompareTag("stats_tab_button"))
            {
                MenuEvents.instance.OnStatsTabClicked();
            }
            else if (collider2D.CompareTag("reclaim_button"))
            {
                // Uses both extra payloads; the sound is set after the handler returns.
                MenuEvents.instance.OnReclaimButtonClicked(ObjectParameter, ComponentParameter);
                UISound = Enums.UISounds.CashRegister;
            }
            else if (collider2D.CompareTag("unlimited_fuel_button"))
            {
                // Found the same way as premium credits, by matching this object's name to an
                // item's Name.
                MenuEvents.instance.OnFullFuelButtonClick(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name.Equals(gameObject.name)));
            }
            else if (collider2D.CompareTag("oneyuan_fullfuel_button"))
            {
                MenuEvents.instance.OnOneYuanFullFuelButtonClick(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name.Equals(gameObject.name)));
            }
            else if (collider2D.CompareTag("cancel_share"))
            {
                MenuEvents.instance.OnShareCancelButtonClicked(gameObject);
            }
            else if (collider2D.CompareTag("endless_button"))
            {
                // Only the EndlessButton subclass carries an Episode, so a plain Button with this
                // tag does nothing; the episode goes to the handler as an int.
                if (this is EndlessButton)
                    MenuEvents.instance.OnEndlessPreviewButtonClicked((int)GetComponent<EndlessButton>().Episode);
            }
            else if (collider2D.CompareTag("play_endless_button"))
            {
                MenuEvents.instance.OnEndlessPlayButtonClicked();
            }
            else if (collider2D.CompareTag("event_button"))
            {
                MenuEvents.instance.OnEventsClicked();
            }
            else if (collider2D.CompareTag("event_tab"))
            {
                MenuEvents.instance.OnEventTabClicked(gameObject);
            }
            else if (collider2D.CompareTag("event_content"))
            {
                // Bought
                if (PlayerProgression.EventsBought[Parameter])
                {
                    return;
                }

                // One named content item uses the parameterless handler; the others record their
                // object name as PlayerProgression.PurchaseEvent before the handler gets their
                // ShopItem.
                if (gameObject.name == "event_content_batman")
                {
                    MenuEvents.instance.OnEventContentClicked();
                }
                else
                {
                    PlayerProgression.PurchaseEvent = gameObject.name;
                    MenuEvents.instance.OnEventContentClicked(gameObject.GetComponent<ShopItem>());
                }
            }
            else if (collider2D.CompareTag("previous_character_button"))
            {
                MenuEvents.instance.OnPreviousCharacterClick();
            }
            else if (collider2D.CompareTag("next_character_button"))
            {
                MenuEvents.instance.OnNextCharacterClick();
            }
            else if (collider2D.CompareTag("select_character"))
            {
                MenuEvents.instance.OnSelectCharacterClick(ref UISound);
            }
            else if (collider2D.CompareTag("next_event_tab_button"))
            {
                MenuEvents.instance.OnNextEventTabClick();
            }
            else if (collider2D.CompareTag("previous_event_tab_button"))
            {
                MenuEvents.instance.OnPreviousEventTabClick();
            }
            else if (collider2D.CompareTag("back_to_mainmenu_button"))
            {
                MenuEvents.instance.OnBackToMainMenuButtonClick();
            }
            else if (collider2D.CompareTag("friend_share_button"))
            {
                MenuEvents.instance.OnFriendShareClicked();
            }
            else if (collider2D.CompareTag("weixin_share_button"))
            {
                MenuEvents.instance.OnWeiXinShareClicked();
            }
            else if (collider2D.CompareTag("upgrade_character_Credit"))
            {
                MenuEvents.instance.CharacterLevelUp_Credit(ref UISound);
            }
            else if (collider2D.CompareTag("upgrade_character_PremiumCredits"))
            {
                MenuEvents.instance.CharacterLevelUp_PremiumCredit(ref UISound);
            }
            else if (collider2D.CompareTag("ingame_buy_vehicle"))
            {
                MenuEvents.instance.LevelDialogBuyVehicle(gameObject.GetComponent<Button>(), ref UISound);
            }
            else if (collider2D.CompareTag("ingame_change_car_button"))
            {
                MenuEvents.instance.LevelDialogChooseVehicle(gameObject.GetComponent<Button>(), ref UISound);
            }
            else if (collider2D.CompareTag("next_car"))
            {
                MenuEvents.instance.ShowNextCar();
            }
            else if (collider2D.CompareTag("previous_car"))
            {
                MenuEvents.instance.ShowPreviousCar();
            }
            // Plays once per dispatched click, after every branch that did not return early,
            // including when no tag matched.
            MenuEvents.instance.PlayClickSound(UISound);
        }
        Reset();
    }

    /// <summary>
    /// Runs the same release handling as a real tap, so code can trigger a button; with IsScrolling
    /// set it only restores the look and resets.
    /// </summary>
    public void Click()
    {
        OnMouseUpAsButton();
    }

    /// <summary>
    /// Also clears the shared MenuEvents.IsScrolling, so once this runs, a scroll on one button no
    /// longer suppresses clicks.
    /// </summary>
    private void Reset()
    {
        distanceScrolled = 0;
        isDragging = false;
        dragStart = Vector2.zero;
        MenuEvents.IsScrolling = false;
        distanceScrolled = 0;
    }
}
