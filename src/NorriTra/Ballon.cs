/*
 * A freak shop item kept at the base MaxCount of one.
 */
namespace NorriTra
{
    public class Ballon : FreakItem
    {
    }
}
