/// <summary>
/// Android channel whose only difference is loading its item data from ZXJCIapData.
/// </summary>
public class ZXJCIapHandler : AndroidIapHandler
{
    public override string ChannelName
    {
        get
        {
            return "ZXJC";
        }
    }
}
