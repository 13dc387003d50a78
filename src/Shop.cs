using System.Collections.Generic;

/// <summary>
/// Spending credits and premium credits, and the purchases for real money. A real-money purchase
/// only starts here: the platform answers later through the DDService callbacks, which pay on
/// success.
/// </summary>
public static class Shop
{
    public static bool CanAfford(Enums.CreditType creditType, int price)
    {
        switch (creditType)
        {
            case Enums.CreditType.Credits:
                return PlayerProgression.Credits >= price;
            case Enums.CreditType.PremiumCredits:
                return PlayerProgression.PremiumCredits >= price;
        }
        return false;
    }

    /// <summary>
    /// Takes the price only when it can be paid, and tells whether it was.
    /// </summary>
    public static bool PurchaseItem(Enums.CreditType creditType, int price)
    {
        if (!CanAfford(creditType, price))
        {
            return false;
        }

        if (creditType == Enums.CreditType.Credits)
        {
            PlayerProgression.Credits -= price;
        }
        else
        {
            PlayerProgression.PremiumCredits -= price;
        }
        return true;
    }

    /// <summary>
    /// True when the vehicle is owned and the player can pay for the next level of any part that
    /// is not maxed yet.
    /// </summary>
    public static bool CanUpgrade(NorriTra.Vehicle vehicle)
    {
        if (!vehicle.Bought)
        {
            return false;
        }

        int[] levels = { vehicle.TopSpeedUpgrades, vehicle.SpinUpgrades, vehicle.SuspensionUpgrades, vehicle.TireUpgrades };
        foreach (int level in levels)
        {
            if (level <= vehicle.UpgradePrices.Length)
            {
                KeyValuePair<Enums.CreditType, float> price = vehicle.UpgradePrices[level - 1];
                if (CanAfford(price.Key, (int)price.Value))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Credits are bought with premium credits; the price is in premium credits. The caller adds
    /// the credits when this succeeds.
    /// </summary>
    public static bool BuyCredits(int amount, float price)
    {
        return PurchaseItem(Enums.CreditType.PremiumCredits, (int)price);
    }

    /// <summary>
    /// Starts buying the item's premium credits. Only one such purchase waits at a time; false
    /// when another one is still waiting.
    /// </summary>
    public static bool BuyPremiumCredits(PurchaseItem item, bool inGame)
    {
        if (PlayerProgression.AmountOfPurchasedCurrency != 0)
        {
            return false;
        }

        PlayerProgression.AmountOfPurchasedCurrency = (int)item.Value;
        if (inGame)
        {
            UIManagerGame.instance.SetLoadingMask(true, "Facebook.Processing");
        }
        else
        {
            UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
        }

        TalkingDataManager.Instance.OnPurchaseRequest(item);
        GameInfo.CurrentIapHandler.DoIapPurchase(item, DDService.OnPurchasePremiumCreditsSuccess, DDService.OnPurchasePremiumCreaditsFailed);
        return true;
    }

    /// <summary>
    /// Starts buying a full tank.
    /// </summary>
    public static void FullFuel(PurchaseItem item)
    {
        UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
        TalkingDataManager.Instance.OnPurchaseRequest(item);
        GameInfo.CurrentIapHandler.DoIapPurchase(item, DDService.OnPurchaseGasSuccess, DDService.OnPurchaseGasFailed);
    }

    /// <summary>
    /// Starts buying the event bundle named by PlayerProgression.PurchaseEvent.
    /// </summary>
    public static void Event(PurchaseItem item)
    {
        UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
        TalkingDataManager.Instance.OnPurchaseRequest(item);
        GameInfo.CurrentIapHandler.DoIapPurchase(item, DDService.OnEventSuccess, DDService.OnEventFailed);
    }
}
