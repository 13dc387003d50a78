/*
 * A freak shop item with the default limit of one.
 */
namespace NorriTra
{
    public class ExtraTime : FreakItem
    {
    }
}
