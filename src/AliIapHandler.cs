/// <summary>
/// Android channel whose only difference is loading its item data from AliIapData.
/// </summary>
public class AliIapHandler : AndroidIapHandler
{
    public override string ChannelName
    {
        get
        {
            return "Ali";
        }
    }
}
