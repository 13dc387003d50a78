/*
 * Unity-side bridge to an Android Java plugin class. Initialize must run first: it reads the TDGA
 * channel, finds or creates a persistent VkSdk object and caches its component as the singleton.
 * Each request method stores the caller's delegate in a static field, then calls a static Java
 * method. The plugin answers through onFinish with a JSON string whose errCode picks the stored
 * delegate to invoke; on init it also sets the exit, sound, gem-dialog and settings-file options.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using PelvoNia.JSON;

/// <summary>
/// VK SDK的访问接口
/// </summary>
public class VkSDK : MonoBehaviour {

    #region-----------------------------
    //从Java传入的参数名
    private const string FC_ERROR_CODE      = "errCode";
    /// <summary>
    /// JSON keys that onFinish reads. errCode is read on every callback; the rest are read only by
    /// the case that needs them.
    /// </summary>
    private const string FC_USER_ID         = "userId";
    private const string FC_USER_NAME       = "userName";
    private const string FC_TOKEN           = "token";
    private const string FC_CHANNEL         = "channelTag";
    private const string FC_ORDERNO         = "orderNO";
    private const string FC_SDK_ORDERNO     = "sdkOrderNO";
    private const string FC_ERR_DESC        = "errDesc";
    private const string FC_USE_SDK_EXIT    = "useSdkExit";
    private const string FC_SILENT          = "gameSilent";
    private const string FC_USE_ORIGIN_NOTENOUGHGEMS          = "useOriginNotEnoughGems";
    private const string FC_IMSI_TYPE          = "imsiType";

    /// <summary>
    /// errCode values use one hundred per operation. Within a group the last digit is 0 for
    /// success, 1 for cancel and 2 for error, except share, where 701 is the error.
    /// </summary>
    private const int FC_INIT_SUCCESS       = 100;
    private const int FC_INIT_ERROR         = 101;

    private const int FC_LOGIN_SUCCESS      = 200;
    private const int FC_LOGIN_CANCEL       = 201;
    private const int FC_LOGIN_ERROR        = 202;

    private const int FC_LOGOUT_SUCCESS     = 300;
    private const int FC_LOGOUT_CANCEL      = 301;
    private const int FC_LOGOUT_ERROR       = 302;

    private const int FC_EXIT_SUCCESS       = 400;
    private const int FC_EXIT_CANCEL        = 401;
    private const int FC_EXIT_ERROR         = 402;

    private const int FC_PAY_SUCCESS        = 500;
    private const int FC_PAY_CANCEL         = 501;
    private const int FC_PAY_ERROR          = 502;

    private const int FC_BIND_SUCCESS       = 600;

    private const int FC_SHARE_SUCCESS      = 700;
    private const int FC_SHARE_ERROR        = 701;

    private const int FC_RELOG_SUCCESS      = 800;
    private const int FC_RELOG_CANCEL       = 801;
    private const int FC_RELOG_ERROR        = 802;
    #endregion

    #region-----------------------------
    // unity的开始画面orientation
    public const int SCREEN_ORIENTATION_PORTRAIT = 1;
    public const int SCREEN_ORIENTATION_LANDSCAPE = 0;
    
    // Android插件的类名, 游戏运行在模拟器上时, 此类名指定的类不会被使用.
    private const string SDK_CLASSNAME = "com.selrivik.FCUnityBridge";

    // 单例指针
    private static VkSDK msThis = null;

    // 事件委托
    public delegate void SdkCommonEvent(bool flag);
    public delegate void SdkLoginEvent(bool flag, int channelId, string userName, string userId, string token);
    /// <summary>
    /// The two strings are the game order and the SDK order on success, but the game order and the
    /// error description on failure.
    /// </summary>
    public delegate void SdkPayEvent(bool flag, string gameOrder, string sdkOrder);
    
    /// <summary>
    /// One pending callback per operation: a new request overwrites the field, and nothing clears
    /// it after it fires, so a repeated result code invokes the same delegate again.
    /// </summary>
    private static SdkCommonEvent msCurrentInitEvent    = null;
    private static SdkCommonEvent msCurrentLogoutEvent  = null;
    private static SdkCommonEvent msCurrentExitEvent    = null;
    private static SdkCommonEvent msCurrentBindEvent    = null;
    private static SdkCommonEvent msCurrentShareEvent    = null;
    private static SdkCommonEvent msCurrentRelogEvent    = null;
    private static SdkLoginEvent msCurrentLoginEvent    = null;
    private static SdkPayEvent msCurrentPayEvent        = null;
    #endregion




    // 是否使用SDK的退出界面;
    public bool useSdkExit = false;

    
    [DllImport("__Internal")]
    extern public static void requestJudgeADForCPP();
    
    //视频ad在联通网络是否可用
    public bool useOriginNotEnoughGems = true;

    /// <summary>
    /// Starts true. A gameSilent value at init sets it to the opposite, and that one value drives
    /// both GameInfo.SFXEnabled and GameInfo.MusicEnabled.
    /// </summary>
    public bool IsMusicEnabled = true;

    //settings json filename
    public string JsonName = "settings_uni";

    // 返回VkSDK的单例 
    public static VkSDK Instance
    {
        get
        {
            // Null until Initialize has run.
            return msThis;
        }
    }

    // 当前登录用户的渠道信息
    public static int Channel
    {
        get;
        private set;
    }
    public static string ForumUrl
    {
        get;
        private set;
    }
    public static string TdgaChannel
    {
        get;
        private set;
    }
    
    /// <summary>
    /// SDK初始化
    /// </summary>
    public static VkSDK Initialize()
    {
        // A new JNI handle to the plugin class is built on each call, here and in every request
        // method; nothing is cached.
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);

        TdgaChannel = sdkClass.CallStatic<string>("getTdgaChannel");
        // The leading slash limits the search to a root object named VkSdk. Only a newly created
        // object is marked DontDestroyOnLoad here.
        GameObject go = GameObject.Find("/VkSdk");
        if(null == go)
        {
            go = new GameObject("VkSdk");
            DontDestroyOnLoad(go);
        }
        
        // Reuses the component if present, so repeated Initialize calls return the same instance.
        msThis = go.GetComponent<VkSDK>();
        if(null == msThis)
        { 
             msThis = go.AddComponent<VkSDK>();
        }
        return msThis;
    }

    /// <summary>
    /// SDK初始化
    /// </summary>
    /// <param name="initEvent">初始化时的回调</param>
    public void InitSDK(SdkCommonEvent initEvent, SdkCommonEvent relogEvent)
    {
        // Both delegates are stored before the Java call so that a callback from init finds them.
        // The plugin gets the singleton's object name and the method name onFinish as its return
        // address, so Initialize must have set msThis first.
        msCurrentInitEvent = initEvent;
        msCurrentRelogEvent = relogEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("init", msThis.name, "onFinish", 0, string.Empty);
    }

    /// <summary>
    /// 用户登录
    /// </summary>
    /// <param name="loginEvent">登录是的回调</param>
    public void Login(SdkLoginEvent loginEvent)
    {
        // Only stores the delegate. No Java call is made here, so a 2xx result reaches it only
        // when the plugin reports one on its own.
        msCurrentLoginEvent = loginEvent;
    }
    /// <summary>
    /// 用户支付
    /// </summary>
    /// <param name="payEvent">支付结束时的回调</param>
    /// <param name="productId">游戏中的产品ID</param>
    /// <param name="productName">游戏中的产品名</param>
    /// <param name="price">价格</param>
    public void Pay(SdkPayEvent payEvent, string productId, string productName, double price)
    {
        msCurrentPayEvent = payEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);

        JSONObject jObject = new JSONObject {
            { "uid", string.Empty}
        };
        // Arguments go to Java in this order: empty string, productId, productName, empty string,
        // price, the literal 1, and a JSON object whose only key, uid, is empty. The result
        // returns as code 500, 501 or 502.
        sdkClass.CallStatic("pay", string.Empty, productId, productName, string.Empty, price, 1, jObject.ToString());
    }

    /// <summary>
    /// 打开更多游戏界面
    /// </summary>
    public void MoreGameButtonClicked()
    {
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("moreGame");
    }
    
    public void Exit(SdkCommonEvent exitEvent)
    {
        // Results return as 400 for success, or as 401 or 402, which both report false.
        msCurrentExitEvent = exitEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("exit");
    }
    
    public void FriendShare(SdkCommonEvent shareEvent, int imageIndex=0)
    {
        // Both FriendShare overloads replace the share delegate. This one sends an image index,
        // default 0, and the other sends raw screenshot bytes. Either result comes back as 700 or
        // 701.
        msCurrentShareEvent = shareEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("FriendShare", imageIndex);
    }
    public void FriendShare(byte[] screenShot, SdkCommonEvent shareEvent)
    {
        msCurrentShareEvent = shareEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("FriendShare", screenShot);
    }
    public void WeiXinShare(SdkCommonEvent shareEvent, int imageIndex=0)
    {
        // Same pattern as FriendShare, calling the Java method WeiXinShare with an index or with
        // bytes.
        msCurrentShareEvent = shareEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("WeiXinShare", imageIndex);
    }
    public void WeiXinShare(byte[] screenShot, SdkCommonEvent shareEvent)
    {
        msCurrentShareEvent = shareEvent;
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("WeiXinShare", screenShot);
    }
    public void ShowRateDialog()
    {
        AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_CLASSNAME);
        sdkClass.CallStatic("ShowRateDialog");
    }
    // SDK的回调
    private void onFinish(string args)
    {
        // Called by name from the plugin with a JSON string. errCode is read as a number and cast
        // to int before the switch.
        Debug.Log("VkSDK onFinish. args = " + args); 
        // 分析SDK返回的数据
        JSONObject jObject = JSONObject.Parse(args);
        int errCode = (int)jObject.GetNumber(FC_ERROR_CODE); 

        switch (errCode)
        {
            // 初始化
            case FC_INIT_SUCCESS:
                // 是否使用sdk的退出界面
                if (jObject.ContainsKey(FC_USE_SDK_EXIT))
                {
                    // Reset on every successful init, so a missing key turns a previous true back
                    // to false.
                    useSdkExit = jObject.GetBoolean(FC_USE_SDK_EXIT);
                }
                else
                {
                    useSdkExit = false;
                }
                
                // 是否静音
                if (jObject.ContainsKey(FC_SILENT))
                {
                    // A silent game ("gameSilent" true) turns both sound effects and music off.
                    // MenuSoundManager.instance must exist by now.
                    IsMusicEnabled = !jObject.GetBoolean(FC_SILENT);
                    GameInfo.SFXEnabled = IsMusicEnabled;
                    MenuSoundManager.instance.ToggleSFX(Enums.Window.MainMenu);
                    GameInfo.MusicEnabled = IsMusicEnabled;
                    MenuSoundManager.instance.ToggleMusic(Enums.Window.MainMenu);
                }

                if(jObject.ContainsKey(FC_USE_ORIGIN_NOTENOUGHGEMS)){
                    useOriginNotEnoughGems = jObject.GetBoolean(FC_USE_ORIGIN_NOTENOUGHGEMS);
                }
                else {
                    // A missing key overrides the field's initial true with false.
                    useOriginNotEnoughGems = false;
                }

                if(jObject.ContainsKey(FC_IMSI_TYPE)){
                    string imsiType = jObject.GetString(FC_IMSI_TYPE);
                    // Equals is case-sensitive: "DX" selects settings_egame, and "YD" selects
                    // settings_migo. "LT", any other value or a missing key selects settings_uni.
                    // For example, "yd" falls through to settings_uni.
                    if(imsiType.Equals("DX")){
                        JsonName = "settings_egame";
                    }else if(imsiType.Equals("LT")){
                        JsonName = "settings_uni";
                    }else if(imsiType.Equals("YD")){
                        JsonName = "settings_migo";
                    }else{
                        JsonName = "settings_uni";
                    }
                }else{
                    JsonName = "settings_uni";
                }

                // 调用各个平台的初始化完成回调
                if (msCurrentInitEvent != null)
                {
                    // Runs last, so the init handler already sees the updated useSdkExit, sound
                    // flags, useOriginNotEnoughGems and JsonName.
                    msCurrentInitEvent(true);
                }
                break;
            // 初始化失败
            case FC_INIT_ERROR:
                {
                    if (msCurrentInitEvent != null)
                    {
                        msCurrentInitEvent(false);
                    }
                }
                break;
            // 登录成功
            case FC_LOGIN_SUCCESS:
                {
                    if (msCurrentLoginEvent != null)
                    {
                        // These fields are read only when a login delegate is set. channelTag
                        // arrives as a number and is cast to int.
                        int channelId = (int)jObject.GetNumber(FC_CHANNEL);
                        string userName = jObject.GetString(FC_USER_NAME);
                        string userId = jObject.GetString(FC_USER_ID);
                        string token = jObject.GetString(FC_TOKEN);
                        
                        msCurrentLoginEvent(true, channelId, userName, userId, token);
                    }
                }
                break;
            // 登录取消, 登录失败
            case FC_LOGIN_CANCEL:
            case FC_LOGIN_ERROR:
                {
                    if (msCurrentLoginEvent != null)
                    {
                        // Cancel and error look the same to the handler: false, channel 0 and null
                        // strings.
                        msCurrentLoginEvent(false, 0, null, null, null);
                    }
                }
                break;

            // 支付成功
            case FC_PAY_SUCCESS: 
                {
                    if (msCurrentPayEvent != null)
                    {
                        // On success the last value is the SDK's own order number.
                        msCurrentPayEvent(true, jObject.GetString(FC_ORDERNO), jObject.GetString(FC_SDK_ORDERNO));
                    }
                }
                break;

            // 支付取消, 支付失败
            case FC_PAY_CANCEL:
            case FC_PAY_ERROR: 
                {
                    if (msCurrentPayEvent != null)
                    {
                        // Cancel and error both pass the game order and errDesc, so the handler
                        // cannot tell them apart by their arguments.
                        msCurrentPayEvent(false, jObject.GetString(FC_ORDERNO), jObject.GetString(FC_ERR_DESC));
                    }
                }
                break;

            // 登出成功
            case FC_LOGOUT_SUCCESS:
                {
                    if (msCurrentLogoutEvent != null)
                    {
                        msCurrentLogoutEvent(true);
                    }
                }
                break;
            // 登出失败
            case FC_LOGOUT_ERROR:
                {
                    if (msCurrentLogoutEvent != null)
                    {
                        msCurrentLogoutEvent(false);
                    }
                }
                break;

            // 退出成功
            case FC_EXIT_SUCCESS:
                {
                    if (msCurrentExitEvent != null)
                    {
                        msCurrentExitEvent(true);
                    }
                }
                break;
            // 退出取消, 退出失败
            case FC_EXIT_CANCEL:
            // Exit cancel and exit error both report false.
            case FC_EXIT_ERROR:
                {
                    if (msCurrentExitEvent != null)
                    {
                        msCurrentExitEvent(false);
                    }
                }
                break;

            // 绑定的回调
            case FC_BIND_SUCCESS:
                {
                    if (msCurrentBindEvent != null)
                    {
                        msCurrentBindEvent(true);
                    }
                }
                break;
            // 分享的回调
            case FC_SHARE_SUCCESS:
                {
                    if (msCurrentShareEvent != null)
                    {
                        msCurrentShareEvent(true);
                    }
                }
                break;
            case FC_SHARE_ERROR:
                {
                    if (msCurrentShareEvent != null)
                    {
                        msCurrentShareEvent(false);
                    }
                }
                break;
            // 切换账号登陆的回调
            case FC_RELOG_SUCCESS:
                {
                    // Relog cancel (801) has no case here and falls to default, so the relog
                    // delegate is not told about it.
                    if (msCurrentRelogEvent != null)
                    {
                        msCurrentRelogEvent(true);
                    }
                }
                break;
            case FC_RELOG_ERROR:
                {
                    if (msCurrentRelogEvent != null)
                    {
                        msCurrentRelogEvent(false);
                    }
                }
                break;
            // Any other code, including logout cancel (301), is ignored.
            default:
                break;
        }
    }
}
