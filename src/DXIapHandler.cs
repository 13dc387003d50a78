/// <summary>
/// Android channel whose only difference is loading its item data from DXIapData.
/// </summary>
public class DXIapHandler : AndroidIapHandler
{
    public override string ChannelName
    {
        get
        {
            return "DX";
        }
    }
}
