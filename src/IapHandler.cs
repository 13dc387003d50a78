/*
 * Base class for payment channels: it loads the purchasable item list from a JSON resource named
 * after the channel and keeps the callbacks of the current purchase. Subclasses call Initialize
 * from their constructors and implement DoIapPurchase; each new purchase overwrites the stored
 * callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PelvoNia.JSON;

public abstract class IapHandler {
    public Action<string> mPurchaseSuccessCallback;
    public Action<string> mPurchaseFailedCallback;
    public List<PurchaseItem> PurchasableItems = new List<PurchaseItem>();
    public abstract string ChannelName { get;}
    protected IapHandler() { }

    public virtual void Initialize()
    {
        PurchasableItems = new List<PurchaseItem>();
        // The resource name is ChannelName plus IapData, so the Mi channel loads MiIapData; every
        // array element must be an object carrying ID, Name, Price, Value and Currency.
        TextAsset text = Resources.Load(ChannelName + "IapData") as TextAsset;
        var str = text.text;
        JSONArray array = JSONArray.Parse(str);
        foreach (var purchastItem in array)
        {
            var value = purchastItem.Obj;
            var id = value.GetString("ID");
            var name = value.GetString("Name");
            var price = (float)value.GetNumber("Price");
            var itemValue = (float)value.GetNumber("Value");
            var currency = value.GetString("Currency");
            var purchasableItem = new PurchaseItem(name, price, itemValue, id,currency);
            PurchasableItems.Add(purchasableItem);
        }
    }

    public abstract void DoIapPurchase(PurchaseItem id, Action<string> successCallBack, Action<string> failedCallback);

    public virtual float GetValueForIap(string id)
    {
        // The id must be in PurchasableItems: for an unknown one, Find returns null and reading
        // Value throws.
        var item = PurchasableItems.Find(x => x.ID.Equals(id));
        return item.Value;
    }
}
