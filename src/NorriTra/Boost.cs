/*
 * A freak shop item whose constructor lets it stack to five.
 */
namespace NorriTra
{
    public class Boost : FreakItem
    {
        public Boost()
        {
            MaxCount = 5;
        }
    }
}
