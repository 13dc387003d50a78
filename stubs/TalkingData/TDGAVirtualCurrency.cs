// Stand-in for the TalkingData SDK's purchase tracking: records charge requests and successes in TalkingDataGA.Calls.
public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TalkingDataGA.Calls.Add("OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
	}

	public static void OnChargeSuccess(string orderId)
	{
		TalkingDataGA.Calls.Add("OnChargeSuccess " + orderId);
	}
}
