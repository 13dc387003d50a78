/*
 * Runs the shop tutorial as three steps keyed on GameInfo.TutorialShop. ShowTutorial opens the
 * first overlay. GetClick passes each tutorial tap to the real shop button for the current step.
 * ChangeState moves the state from TopSpeed to FreakShop to Helmet to Done, swapping overlays as
 * it goes. The inputEnable flag, shared by GetClick and a coroutine, blocks further taps for half
 * a second after each one.
 */
using UnityEngine;

public class TutorialShopManager : ButtonHandler {
    public GameObject Tuning;
    public GameObject FreakShop;
    public GameObject Helmet;

    private static TutorialShopManager _instance;

    private bool inputEnable = false;

    /// <summary>
    /// Finds the scene instance on first access and caches it; it stays null while no
    /// TutorialShopManager exists in the scene.
    /// </summary>
    public static TutorialShopManager instance {
        get {
            if (_instance == null)
                _instance = FindObjectOfType<TutorialShopManager>();
            return _instance;
        }
    }

    protected override bool InputEnable {
        get {
            return inputEnable;
        }
    }



    protected override void GetClick() {
        // Input is switched off before the forwarded click, so a second tap cannot fire again
        // until SetInPutEnable restores it; a state with no matching branch still gets re-enabled
        // after the delay.
        inputEnable = false;
        if(GameInfo.TutorialShop == Enums.TutorialShopState.TopSpeed) {
            GameObject.Find("GUI/Tuning Panel/Tabs/Tab 1 Content/Top Speed Cell").GetComponent<Button>().Click();
        }
        else if(GameInfo.TutorialShop == Enums.TutorialShopState.FreakShop) {
            GameObject.Find("GUI/Tuning Panel/Tabs/Tab 3").GetComponent<Button>().Click();
        }
        else if(GameInfo.TutorialShop == Enums.TutorialShopState.Helmet) {
            GameObject.Find("GUI/Tuning Panel/Tabs/Tab 3 Content/Target/Helmet Cell").GetComponent<Button>().Click();
        }
        StartCoroutine(SetInPutEnable());
    }
    System.Collections.IEnumerator SetInPutEnable(float time = 0.5f) {
        yield return new WaitForSeconds(time);
        inputEnable = true;
    }
    public void ShowTutorial() {
        // Disables the normal menu handler while the tutorial overlay is up.
        ButtonHandler_inMenu.Instance.enabled = false;
        Finger.SetActive(false);
        inputEnable = true;
        Tuning.SetActive(true);
    }

    public void ChangeState() {
        if(GameInfo.TutorialShop == Enums.TutorialShopState.TopSpeed) {
            Tuning.SetActive(false);
            GameInfo.TutorialShop = Enums.TutorialShopState.FreakShop;
            FreakShop.SetActive(true);
        }
        else if(GameInfo.TutorialShop == Enums.TutorialShopState.FreakShop) {
            GameInfo.TutorialShop = Enums.TutorialShopState.Helmet;
            FreakShop.SetActive(false);
            Helmet.SetActive(true);
            // During the helmet step this locks the Tab 3 content collider and helmet cell
            // scrolling; the Helmet branch below turns both back on.
            UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content").GetComponent<BoxCollider2D>().enabled = false;
            UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content/Target/Helmet Cell").GetComponent<Button>().Scrollable = false;
        }
        else if(GameInfo.TutorialShop == Enums.TutorialShopState.Helmet) {

            GameInfo.TutorialShop = Enums.TutorialShopState.Done;
            Helmet.SetActive(false);

            // Finishing the tutorial grants 20 premium credits and refreshes the shown stats
            // before the player data is saved.
            PlayerProgression.PremiumCredits += 20;
            UIManagerMenu.instance.UpdateStats();

            PlayerProgression.ShopTutorialCompleted = true; // just to make sure bool is set
            BellariaUtils.SavePlayerData();

            UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content").GetComponent<BoxCollider2D>().enabled = true;
            UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content/Target/Helmet Cell").GetComponent<Button>().Scrollable = true;
            ButtonHandler_inMenu.Instance.enabled = true;
            Finger.SetActive(true);
            ButtonHandler_inMenu.Instance.RefreshButtons();
        }
    }
}
