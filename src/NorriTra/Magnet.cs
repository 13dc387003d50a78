/*
 * Freak shop item with nothing beyond FreakItem's, so MaxCount one.
 */
namespace NorriTra
{
    public class Magnet : FreakItem
    {
    }
}
