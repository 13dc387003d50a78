/// <summary>
/// Android payment channel base: it stores the caller's callbacks, sends each purchase through
/// VkSDK.Instance.Pay, and forwards the result flag with orderId to the success or failure
/// callback.
/// </summary>
public class AndroidIapHandler : IapHandler
{
    public AndroidIapHandler()
    {
        // Initialize reads the virtual ChannelName, so each subclass loads its own data file here
        // even though this base constructor runs first.
        Initialize();
    }

    public override string ChannelName
    {
        get
        {
            return "Android";
        }
    }

    public override void DoIapPurchase(PurchaseItem item, System.Action<string> successCallBack, System.Action<string> failedCallback)
    {
        mPurchaseSuccessCallback = successCallBack;
        mPurchaseFailedCallback = failedCallback;
        VkSDK.Instance.Pay(AndroidPayEvent, item.ID, item.Name, item.Price);
    }
    public virtual void AndroidPayEvent(bool flag, string orderId, string sdkOrderId)
    {
        if (flag)
        {
            mPurchaseSuccessCallback(orderId);
        }else
        {
            mPurchaseFailedCallback(orderId);
        }
    }
}
