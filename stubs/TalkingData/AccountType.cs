// Stand-in for the TalkingData SDK's account kinds: the game only reports anonymous players.
public enum AccountType
{
	ANONYMOUS
}
