/// <summary>
/// Android channel whose only difference is loading its item data from MiIapData.
/// </summary>
public class MiIapHandler : AndroidIapHandler
{
    public override string ChannelName
    {
        get
        {
            return "Mi";
        }
    }
}
