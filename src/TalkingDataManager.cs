/*
 * Wraps TalkingData analytics calls behind a lazily created singleton that lives on a GameObject
 * named Talkingdata, kept across scene loads. The session starts when Instance first adds the
 * component, stops on pause or destroy, and restarts on resume. Purchase reporting needs
 * OnPurchaseRequest before OnPurchaseSuccess, because the order ID is kept in a field between the
 * two calls.
 */
using UnityEngine;

public class TalkingDataManager : MonoBehaviour
{
    private string AppID = "YOUR_TALKINGDATA_APP_ID";
     #region Instance
    private static TalkingDataManager instance;
    public static TalkingDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                // When an object with that name already has the component, it is reused without
                // starting a session again; only newly added components call StartTalkingData.
                if (GameObject.Find("Talkingdata") == null)
                {
					GameObject TalkingdataObject = new GameObject("Talkingdata");
					DontDestroyOnLoad(TalkingdataObject);
					instance = TalkingdataObject.AddComponent<TalkingDataManager>();
					instance.StartTalkingData();
                }
                else
                {
					GameObject TalkingdataObject= GameObject.Find("Talkingdata");
					if (TalkingdataObject.GetComponent<TalkingDataManager>() == null)
                    {
						instance = TalkingdataObject.AddComponent<TalkingDataManager>();
						instance.StartTalkingData();
                    }
                    else
                    {
						instance = TalkingdataObject.GetComponent<TalkingDataManager>();
                    }
                }
            }
            return instance;
        }
    }
    #endregion
    #region Unity Method
    private void StartTalkingData()
    {
        TalkingDataGA.OnStart(AppID, VkSDK.TdgaChannel);
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            this.StopTalkingData();
        }
        else
        {
            this.StartTalkingData();
        }
    }
    void StopTalkingData()
    {
        TalkingDataGA.OnEnd();
    }
    void OnDestroy()
    {
        StopTalkingData();
    }
    #endregion

    public void EnterGame()
    {
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    string OrderID;
    public void OnPurchaseRequest(PurchaseItem item)
    {
        // The order ID joins the item ID with the current local time text. A later request
        // overwrites it, so a success call reports only the most recent request.
        OrderID = item.ID + System.DateTime.Now.ToString();
        TDGAVirtualCurrency.OnChargeRequest (OrderID, item.ID, item.Price, item.Currency, item.Value, string.Empty);
    }
    public void OnPurchaseSuccess()
    {
        TDGAVirtualCurrency.OnChargeSuccess(OrderID);
    }
}
