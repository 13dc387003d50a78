/*
 * Freak shop item holding at most one, from FreakItem's constructor.
 */
namespace NorriTra
{
    public class Helmet : FreakItem
    {
    }
}
