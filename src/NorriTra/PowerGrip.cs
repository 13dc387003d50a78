/*
 * Freak shop item; FreakItem's constructor leaves its MaxCount at one.
 */
namespace NorriTra
{
    public class PowerGrip : FreakItem
    {
    }
}
