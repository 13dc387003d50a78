/*
 * Handles results from purchases and shares. A lazily created instance exists, but all the
 * callbacks are static, and they update PlayerProgression, the active UI manager and the stats
 * counters. The success paths for credits, gas and events end by saving player data. The failure
 * paths clear any pending purchase state and show the failed dialog.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DDService
{
    private bool isReady;
    private static bool _billingDebugMode = false;
     
    private static DDService instance = null;

    /// <summary>
    /// The instance is created on first read and reused after that, so Init runs only once.
    /// </summary>
    public static DDService Instance {
        get {
            if (instance == null) {
                instance = new DDService();
                instance.Init();
                UnityEngine.Debug.Log("Billing services created");
            }
            return instance;
        }
    }

    public void Init() {
    }

    /// <summary>
    /// The pending AmountOfPurchasedCurrency is credited and then zeroed. For example, with 60
    /// pending, 60 is added and the pending value becomes 0, so a repeated call adds 0. The loading
    /// mask and the charge count go to the menu objects if they exist, otherwise to the game ones.
    /// If vehicle 5 is not yet owned, it is unlocked and event flag 0 is set.
    /// </summary>
    public static void OnPurchasePremiumCreditsSuccess(string id)
    {
        TalkingDataManager.Instance.OnPurchaseSuccess();
        PlayerProgression.Paid = true;
        BellariaUtils.AddPremiumCredits(PlayerProgression.AmountOfPurchasedCurrency);
        PlayerProgression.AmountOfPurchasedCurrency = 0;
        if (UIManagerMenu.instance != null)
        {
            UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
        }
        else if (UIManagerGame.instance != null)
        {
            UIManagerGame.instance.SetLoadingMask(false, "Facebook.Processing");
        }

        if (!PlayerProgression.Vehicles[5].Bought)
        {
            PlayerProgression.Vehicles[5].Bought = true;
            PlayerProgression.EventsBought[0] = true;
        }

        if (StatsCounter_Menu.instance != null)
        {
            StatsCounter_Menu.instance.AddChargeCount();
        }
        else if (StatsCounter.instance != null)
        {
            StatsCounter.instance.AddCharge();
        }

        BellariaUtils.SavePlayerData();
    }

    /// <summary>
    /// The pending amount is dropped. The menu path only shows the dialog, while the game path also
    /// hides the loading mask first.
    /// </summary>
    public static void OnPurchasePremiumCreaditsFailed(string id)
    {
        PlayerProgression.AmountOfPurchasedCurrency = 0;
        if (UIManagerMenu.instance != null)
        {
            UIManagerMenu.instance.ShowPurchaseFailedDialog();
        }
        else if (UIManagerGame.instance != null)
        {
            UIManagerGame.instance.SetLoadingMask(false, "Facebook.Processing");
            UIManagerGame.instance.ShowPurchaseFailedDialog();
        }
    }

    /// <summary>
    /// Fuel is raised to MaxFuel only when it is below it, never lowered. UIManagerMenu.instance
    /// must exist, and the id must match a listed item, or Find returns null.
    /// </summary>
    public static void OnPurchaseGasSuccess(string id)
    {
        TalkingDataManager.Instance.OnPurchaseSuccess();
        if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
        {
            PlayerProgression.Fuel = PlayerProgression.MaxFuel;
        }
        UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
        UIManagerMenu.instance.UpdateStats();

        if (GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.ID.Equals(id)).Name.Equals("OneYuan Full Fuel"))
        {
            // This is midnight at the start of the next day. A purchase at 15:30 on a given day
            // refreshes at 00:00 the following day.
            DateTime dt = DateTime.Now.AddDays(1);
            PlayerProgression.NextOneYuanFullFuelRefreshTime = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            FuelDialog.Instance.Refresh();
        }
        BellariaUtils.SavePlayerData();
    }

    public static void OnPurchaseGasFailed(string id)
    {
        UIManagerMenu.instance.UpdateStats();
        UIManagerMenu.instance.ShowPurchaseFailedDialog();
    }

    /// <summary>
    /// PurchaseEvent chooses the content. The panda event unlocks and selects vehicle 6, and the f1
    /// event unlocks, counts and selects character 2. Content that is already owned is skipped, and
    /// any other value only clears the event and hides the mask.
    /// </summary>
    public static void OnEventSuccess(string id)
    {
        TalkingDataManager.Instance.OnPurchaseSuccess();
        if (PlayerProgression.PurchaseEvent.Equals("event_content_panda"))
        {
            if (!PlayerProgression.Vehicles[6].Bought)
            {
                PlayerProgression.Vehicles[6].Bought = true;
                GameInfo.CurrentVehicle = PlayerProgression.Vehicles[6];
                PlayerProgression.LastActiveVehicle = 6;
                PlayerProgression.EventsBought[1] = true;
                UIManagerMenu.instance.SetEventContent(1);
            }
        }
        else if (PlayerProgression.PurchaseEvent.Equals("event_content_f1"))
        {
            if (!PlayerProgression.Characters[2].Bought)
            {
                PlayerProgression.Characters[2].Bought = true;
                StatsCounter_Menu.instance.AddCharacterCount();
                GameInfo.CurrentCharacter = PlayerProgression.Characters[2];
                PlayerProgression.LastActiveCharacter = 2;
                PlayerProgression.EventsBought[2] = true;
                UIManagerMenu.instance.SetEventContent(2);
            }
        }
        // The event is cleared in every case, so the next purchase starts without a stale event.
        PlayerProgression.PurchaseEvent = string.Empty;
        UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
        BellariaUtils.SavePlayerData();
    }

    public static void OnEventFailed(string id)
    {
        PlayerProgression.PurchaseEvent = string.Empty;
        UIManagerMenu.instance.ShowPurchaseFailedDialog();
    }

    /// <summary>
    /// A reward is given only when the share succeeded and CanShareReward allows it. When CanSignin
    /// is false, the day used is CurrentSigninDay - 1, so day 3 gives the item for day 2. The next
    /// share reward then opens at the coming midnight.
    /// </summary>
    public static void OnShareFinished(bool flag)
    {
        if (SigninPanel.Instance.CanShareReward() && flag)
        {
            SignReward reward;
            if (SigninPanel.Instance.CanSignin())
                reward = SigninPanel.Instance.GetSigninRewardItem(PlayerProgression.CurrentSigninDay);
            else
                reward = SigninPanel.Instance.GetSigninRewardItem(PlayerProgression.CurrentSigninDay - 1);
            DateTime dt = DateTime.Now.AddDays(1);
            PlayerProgression.NextShareRewardRefreshTime = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            SigninPanel.Instance.GetSigninReward(reward);
            BellariaUtils.SavePlayerData();
            UIManagerMenu.instance.ShowRewardDialog(new List<SignReward>(){ reward });
        }
    }

    public static void OnInGameShareFinished(bool flag)
    {
        if (flag)
        {
            // A positive difference means the refresh time has passed. With a refresh at 00:00 and
            // a share at 09:00, the difference is 9 hours, so the reward is paid. The refresh then
            // moves to tomorrow's midnight, so a second share on the same day gets nothing.
            TimeSpan difference = DateTime.Now.Subtract(PlayerProgression.NextInGameShareRewardRefreshTime);
            if (difference.TotalSeconds > 0)
            {
                DateTime dt = DateTime.Now.AddDays(1);
                PlayerProgression.NextInGameShareRewardRefreshTime = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);

                PlayerProgression.Credits += GameEvents.instance.TokenCount;
                GameEvents.instance.GetToken(GameEvents.instance.TokenCount);
                UIManagerGame.instance.ShowRewards(UIManagerGame.instance.VictoryPanel.transform.FindChild("Rewards Container"));
                UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);
            }
        }
    }

}
