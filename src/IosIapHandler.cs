/*
 * iOS payment channel: it loads IOSIapData, records each item ID, and makes sure a persistent
 * IosIapAgent object exists and points back to this handler. Purchases go to the native
 * DoPurchaseIAP. The agent later calls OnIapComplete or OnIapFailed, and both pass the stored
 * purchase ID to the saved callback, not the error text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class IosIapHandler : IapHandler {
    private string mPurchaseID;

    /// <summary>
    /// Both functions bind through __Internal to native plugin code linked into the app.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void DoInitializeIAP(string[] identifiers, int count);

    [DllImport("__Internal")]
    public static extern void DoPurchaseIAP(string identifier);

    public List<string> identifiers = new List<string>();
    public IosIapHandler()
    {
        Initialize();
    }

    public override string ChannelName
    {
        get
        {
            return "IOS";
        }
    }

    public override void Initialize()
    {
        identifiers = new List<string>();
        base.Initialize();
        foreach (var item in PurchasableItems)
        {
            identifiers.Add(item.ID);
        }
        // The object is found by name, so an existing IosIapAgent object is reused; only a newly
        // created one is marked DontDestroyOnLoad.
        GameObject go = GameObject.Find("IosIapAgent");
        if (go == null)
        {
            go = new GameObject("IosIapAgent");
            UnityEngine.Object.DontDestroyOnLoad(go);
        }

        IosIapAgent agent = go.GetComponent<IosIapAgent>();
        if (agent == null)
        {
            agent = go.AddComponent<IosIapAgent>();
        }
        if (agent != null)
        {
            agent.SetHandler(this);
        }
    }

    public override void DoIapPurchase(PurchaseItem item, Action<string> successCallBack, Action<string> failedCallback)
    {
        mPurchaseID = item.ID;
        mPurchaseSuccessCallback = successCallBack;
        mPurchaseFailedCallback = failedCallback;
        // An ID absent from the loaded data fails at once with that ID, and the native purchase is
        // never started.
        if (!identifiers.Contains(item.ID))
        {
            mPurchaseFailedCallback(item.ID);
            return;
        }
        DoPurchaseIAP(item.ID);
    }

    public void OnIapComplete()
    {
        if (mPurchaseSuccessCallback != null)
        {
            mPurchaseSuccessCallback(mPurchaseID);
        }
    }

    public void OnIapFailed(string error)
    {
        if(mPurchaseFailedCallback != null)
        {
            mPurchaseFailedCallback(mPurchaseID);
        }
    }
}
