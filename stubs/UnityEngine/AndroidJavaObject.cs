// Stand-in for the Unity engine's Java bridge: no Android here, so the platform SDK's bridge class answers VkSDK through the callback it was given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void CallStatic(string methodName, params object[] args) { AndroidJavaClass.Answer(methodName, args); }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			object result = AndroidJavaClass.Answer(methodName, args);
			return result is ReturnType ? (ReturnType)result : default(ReturnType);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public static bool PayAnswersPaid;
		public static bool ExitAnswersConfirmed;
		public static bool ShareAnswersDone;
		public static readonly List<string> Calls = new List<string>();

		static string callbackObject;
		static string callbackMethod;
		static int orders;

		/// <summary>
		/// The class name is ignored and nothing is looked up, unlike Unity, which finds the named
		/// Java class and throws if it is missing; every call instead answers through the static
		/// Answer switch.
		/// </summary>
		public AndroidJavaClass(string className)
		{
		}

		// The answers come back at once, as JSON, to the object and method that "init" named.
		internal static object Answer(string method, object[] args)
		{
			Calls.Add(method);
			switch (method)
			{
				case "init":
					callbackObject = (string)args[0];
					callbackMethod = (string)args[1];
					Send("{\"errCode\":100}");
					break;
				case "getTdgaChannel":
					return "standin";
				case "pay":
					if (PayAnswersPaid)
						Send("{\"errCode\":500,\"orderNO\":\"" + args[1] + "\",\"sdkOrderNO\":\"standin-order-" + ++orders + "\"}");
					else
						Send("{\"errCode\":501,\"orderNO\":\"\",\"errDesc\":\"unpaid\"}");
					break;
				case "exit":
					Send(ExitAnswersConfirmed ? "{\"errCode\":400}" : "{\"errCode\":401}");
					break;
				case "FriendShare":
				case "WeiXinShare":
					Send(ShareAnswersDone ? "{\"errCode\":700}" : "{\"errCode\":701}");
					break;
			}
			return null;
		}

		static void Send(string json)
		{
			GameObject go = callbackObject == null ? null : GameObject.Find(callbackObject);
			if (go != null)
				go.SendMessage(callbackMethod, json);
		}

		internal static void Reset()
		{
			PayAnswersPaid = ExitAnswersConfirmed = ShareAnswersDone = false;
			Calls.Clear();
			callbackObject = callbackMethod = null;
			orders = 0;
		}
	}
}
