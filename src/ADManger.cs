/*
 * Bridges the game to a native ad plugin linked into the app ("__Internal"). Instance is found or
 * created on demand. RequestAD gives the plugin this object's name and the method name ADCallBack
 * so the plugin can report back. ADCallBack turns the returned string code into log output or, for
 * the finish code, a reward through DDService.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ADManger : MonoBehaviour {

	private const string CODE_REUQEST                 = "100";
	private const string CODE_REUQEST_ERROR           = "101";
	private const string CODE_REUQEST_OK              = "102";  

	private const string CODE_PLAY_ERROR              = "201";
	private const string CODE_PLAY_OK                 = "202";
	private const string CODE_PLAY_CANCEL             = "203";
	private const string CODE_PLAY_FINISH             = "204";

	//实例化
	private static  ADManger instance;
	/// <summary>
	/// Lazy lookup: first the cached field, then any ADManger already in the scene, then a new
	/// object named ADManager with the component added.
	/// </summary>
	public static ADManger Instance{
		get {
			if (instance == null) {
				if (FindObjectOfType<ADManger>() == null) {
					GameObject instanceObj = new GameObject("ADManager");
					instance = instanceObj.AddComponent<ADManger>();
				}else{
					instance = FindObjectOfType<ADManger>();
				}
			}  
			return instance;
		}
	}

	[DllImport("__Internal")]  
	extern public static void requestVideoADForCPP(string ObjName, string FuncName);

	public void ADCallBack (string code) {

	    switch (code)
        {
            case CODE_REUQEST:         
				break;  
            case CODE_REUQEST_ERROR:      
                Debug.Log("AD Request Error");
				break; 
			case CODE_REUQEST_OK:         
                Debug.Log("AD Request OK");
				break; 
			case CODE_PLAY_ERROR:         
                Debug.Log("AD Play Error");
				break; 
			case CODE_PLAY_OK:         
                Debug.Log("AD Play OK");
				break; 
			// Only 204 grants the reward. 203 has no case here and, like any unknown code, does
			// nothing.
			case CODE_PLAY_FINISH:				
				DDService.OnPurchaseGasSuccess("watch_ad");
				break;
            default:
				break;
        }      
	}

    /// <summary>  
    /// 请求视频广告，不是视频广告回调  
    /// </summary>  
    public void RequestAD()
    {
		requestVideoADForCPP(gameObject.name, "ADCallBack");
		Debug.Log("Request AD");
    }

}
