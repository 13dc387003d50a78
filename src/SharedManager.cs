/*
 * Sends a share request to a native plugin linked into the app and relays its answer.
 * RequestShared passes this object's name, the method name sharedCallBack and a scene id
 * (SCENE_CODE_PYQ or SCENE_CODE_LT). The plugin replies with a string code, and only "100" and
 * "101" reach DDService.OnShareFinished, as true and false.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SharedManager : MonoBehaviour {

	private const string CALL_BACK_CODE_OK              = "100";
	private const string CALL_BACK_CODE_FAIL            = "101";

	public static  int  SCENE_CODE_PYQ                   = 1;     //朋友圈
	public static  int  SCENE_CODE_LT                    = 0;     //聊天界面

	//实例化
	private static  SharedManager instance;
	/// <summary>
	/// Returns the cached instance, else one already in the scene, else a new object named
	/// SharedManager holding a fresh component.
	/// </summary>
	public static SharedManager Instance{
		get {
			if (instance == null) {
				if (FindObjectOfType<SharedManager>() == null) {
					GameObject instanceObj = new GameObject("SharedManager");
					instance = instanceObj.AddComponent<SharedManager>();
				}else{
					instance = FindObjectOfType<SharedManager>();
				}
			}  
			return instance;
		}
	}

	[DllImport("__Internal")]  
	extern public static void requestSendMegToWXForCPP(string ObjName, string FuncName, int sceneId);

	public void sharedCallBack (string code) {

	    switch (code)
        {
            case CALL_BACK_CODE_OK:      
                Debug.Log("share Request ok");
				DDService.OnShareFinished(true);
				break;
            case CALL_BACK_CODE_FAIL:      
                Debug.Log("share Request Error");
				DDService.OnShareFinished(false);
			  	break;
            default:
				break;
        }      
	}

    /// <summary>  
    /// 请求分享，不是分享回调
    /// </summary>  
    public void RequestShared(int sceneId)
    {
		requestSendMegToWXForCPP(gameObject.name, "sharedCallBack",sceneId);
		Debug.Log("Request share");
    }

}
