/*
 * Starts the VkSDK at scene start and records in a static flag whether its initialization
 * succeeded.
 */
using UnityEngine;

public class VkSDKInit : MonoBehaviour {

    /// <summary>
    /// Set to true only by the success callback, so after a failure it stays false.
    /// </summary>
    public static bool mSdkInitializeFinished = false;

	// Use this for initialization
	void Start ()
    {
        VkSDK.Initialize();
        VkSDK.Instance.InitSDK(OnSuccess, OnFailed);
    }

    private void OnSuccess(bool flag)
    {
        Debug.Log("VkSDK Initialize Success!");
        mSdkInitializeFinished = true;
    }

    private void OnFailed(bool flag)
    {
        Debug.Log("VkSDK Initialize Failed!");

    }
}
