/*
 * Unity component that receives iOS purchase results, verifies receipts over HTTP and reports the
 * outcome to its IosIapHandler. A completed purchase's receipt is wrapped in JSON and posted to
 * the production verification endpoint. A 21007 status there causes one retry against the sandbox
 * endpoint, and any other result ends in the handler's OnIapComplete or OnIapFailed. SetHandler
 * must be called before any result arrives.
 */
using PelvoNia.JSON;
using System.Collections;
using UnityEngine;
using System.Text;

public class IosIapAgent : MonoBehaviour {
    private const string IOS_PRODUCTION_VERIFICATION_URL = @"https://buy.itunes.apple.com/verifyReceipt";

    private const string IOS_SANDBOX_VERIFICATION_URL = @"https://sandbox.itunes.apple.com/verifyReceipt";
    private IosIapHandler mHandler;
    public void SetHandler(IosIapHandler handler)
    {
        mHandler = handler;
    }

    private void SendIapInformations(string combined)
    {
    }
    private void OnIapComplete(string combined)
    {
        string[] separator = { "," };

        // Only the text before the first comma is used as the receipt; it is Base64-encoded from
        // its Encoding.Default bytes and sent as receipt-data.
        var splited = combined.Split(separator, System.StringSplitOptions.None);
        var receiptBase64 =
            System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(splited[0]));

        JSONObject postData = new JSONObject();
        postData.Add("receipt-data", receiptBase64);
        StartCoroutine(Post(IOS_PRODUCTION_VERIFICATION_URL,  postData));
    }
    private void OnIapFailed(string error)
    {
        mHandler.OnIapFailed(error);
    }
    
    IEnumerator Post(string url, JSONObject postData)
    {
        WWWForm form = new WWWForm();
        string postStr = postData.ToString();
        byte[] postByte = Encoding.UTF8.GetBytes(postStr);
        WWW www = new WWW(url, postByte);
        yield return www;
        if (www.error != null)
        {
            mHandler.OnIapFailed(www.error);
        }
        else
        {
            JSONObject response = JSONObject.Parse(www.text);
            if (response == null || !response.ContainsKey("status"))
            {
                mHandler.OnIapFailed(www.text);
                yield break;
            }
            int status = (int)response.GetNumber("status");
            // The URL check keeps the retry from repeating: a 21007 reply from the sandbox falls
            // through to the failure branch and is reported as "21007".
            if (status == 21007 && url == IOS_PRODUCTION_VERIFICATION_URL)
            {
                StartCoroutine(Post(IOS_SANDBOX_VERIFICATION_URL, postData));
            }
            else if (status == 0)
            {
                mHandler.OnIapComplete();
            }
            else
            {
                mHandler.OnIapFailed(status.ToString());
            }
        }
    }
}
