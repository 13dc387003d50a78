// Stand-in for the TalkingData game analytics SDK: records each call in Calls and sends nothing.
using System;
using System.Collections.Generic;

public static class TalkingDataGA
{
	public static readonly List<string> Calls = new List<string>();

	private static string deviceId;

	public static void OnStart(string appID, string channelId)
	{
		Calls.Add("OnStart " + appID + " " + channelId);
	}

	public static void OnEnd()
	{
		Calls.Add("OnEnd");
	}

	/// <summary>
	/// One id for this device, made on the first call.
	/// </summary>
	public static string GetDeviceId()
	{
		if (deviceId == null)
		{
			deviceId = Guid.NewGuid().ToString("N");
		}
		return deviceId;
	}
}
