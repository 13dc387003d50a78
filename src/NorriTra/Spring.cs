/*
 * Freak shop item that, like Boost, stacks up to five.
 */
namespace NorriTra
{
    public class Spring : FreakItem
    {
        public Spring()
        {
            MaxCount = 5;
        }
    }
}
