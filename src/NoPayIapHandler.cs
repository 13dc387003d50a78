/*
 * Payment channel with no real payment: a purchase succeeds at once when its ID appears in the
 * loaded NoPayIapData list and fails otherwise. Either callback receives the item ID.
 */
using System;

public class NoPayIapHandler : IapHandler
{
    public NoPayIapHandler()
    {
        Initialize();
    }
    public override string ChannelName
    {
        get
        {
            return "NoPay";
        }
    }

    public override void DoIapPurchase(PurchaseItem item, Action<string> successCallBack, Action<string> failedCallback)
    {
        mPurchaseSuccessCallback = successCallBack;
        mPurchaseFailedCallback = failedCallback;
        var purchaseItem = PurchasableItems.Find(x => x.ID.Equals(item.ID));
        if(purchaseItem!=null)
        {
            mPurchaseSuccessCallback(item.ID);
            return;
        }
        mPurchaseFailedCallback(item.ID);
    }
}
