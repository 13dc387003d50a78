// Stand-in for the TalkingData SDK's player account: records the account calls in TalkingDataGA.Calls.
public class TDGAAccount
{
	private readonly string accountId;

	private TDGAAccount(string accountId)
	{
		this.accountId = accountId;
	}

	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Calls.Add("SetAccount " + accountId);
		return new TDGAAccount(accountId);
	}

	public void SetAccountType(AccountType type)
	{
		TalkingDataGA.Calls.Add("SetAccountType " + accountId + " " + type);
	}
}
