/// <summary>
/// Android channel whose only difference is loading its item data from LeIapData.
/// </summary>
public class LeIapHandler : AndroidIapHandler
{
    public override string ChannelName
    {
        get
        {
            return "Le";
        }
    }
}
