/*
 * Freak shop item; only one can be held, by default.
 */
namespace NorriTra
{
    public class GhostCar : FreakItem
    {
    }
}
