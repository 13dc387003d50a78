/*
 * Dispatches an in-game GUI press to GameEvents by collider tag, and the first matching tag wins.
 * Click has no pointer callbacks of its own and must be called from elsewhere; it does nothing
 * while GameEvents.GUIButtonsDisabled is set. The exit, retry, next and boss branches set that
 * flag before calling their handler, so further presses are ignored during the switch. The sound
 * is always Default, since no branch changes it.
 */
using System;
using UnityEngine;

public class InGameButton : MonoBehaviour 
{
    public void Click()
    {
        if (!GameEvents.instance.GUIButtonsDisabled)
        {
            Enums.UISounds UISound = Enums.UISounds.Default;
            if (collider2D.CompareTag("ingame_pause"))
            {
                GameEvents.instance.OnPauseButtonClick();
            }
            else if (collider2D.CompareTag("exit_button"))
            {
                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnExitButtonClick();
            }
            else if (collider2D.CompareTag("retry_button"))
            {
                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnRestartButtonClick();
            }
            else if (collider2D.CompareTag("ingame_resume"))
            {
                GameEvents.instance.OnResumeButtonClick();
            }
            else if (collider2D.CompareTag("close_button"))
            {
                // A close button acts only inside an options window or a purchase-failed window,
                // told apart by the parent's tag; under any other parent nothing happens, but the
                // sound still plays.
                if (transform.parent.CompareTag("options_window"))
                    GameEvents.instance.OnResumeButtonClick();
                else if (transform.parent.CompareTag("purchase_failed_window"))
                    GameEvents.instance.OnClosePurchaseFailedDialogClicked();
            }
            else if (collider2D.CompareTag("sfx_button"))
            {
                GameEvents.instance.OnSFXButtonClick();
            }
            else if (collider2D.CompareTag("music_button"))
            {
                GameEvents.instance.OnMusicButtonClick();
            }
            else if (collider2D.CompareTag("next_button"))
            {
                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnNextButtonClick();
            }
            else if (collider2D.CompareTag("boss_button"))
            {
                GameEvents.instance.GUIButtonsDisabled = true;
                // Flags a boss battle before taking the same path as the next button.
                GameInfo.BossBattle = true;
                GameEvents.instance.OnNextButtonClick();
            }
            else if (collider2D.CompareTag("premium_credits_button_in_game"))
            {
                // Same lookup as the menu button: one named special object sends null, and any
                // other sends the item whose Name equals this object's name.
                if (collider2D.gameObject.name != "Secret Buy Gems Button")
                    GameEvents.instance.OnPremiumCreditButtonClick(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name.Equals(gameObject.name)));
                else
                    GameEvents.instance.OnPremiumCreditButtonClick(null);
            }
            else if (collider2D.CompareTag("ingame_buy_vehicle"))
            {
                GameEvents.instance.OnBuyVehicleClick(gameObject.transform.parent);
            }
            else if (collider2D.CompareTag("ingame_close_button"))
            {
                GameEvents.instance.OnCloseShopClick();
            }

            GameEvents.instance.PlayUISound(UISound);
        }
    } 
}
