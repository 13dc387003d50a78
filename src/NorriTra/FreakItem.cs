namespace NorriTra
{
    /// <summary>
    /// A freak shop item. Buying it also enables it for the coming runs. Items with a MaxCount above
    /// 1 stack up to that many.
    /// </summary>
    public abstract class FreakItem
    {
        private bool buy;

        public FreakItem()
        {
            MaxCount = 1;
        }

        public bool Buy
        {
            get
            {
                return buy;
            }
            set
            {
                buy = value;
                Enabled = value;
            }
        }

        public bool Enabled { get; set; }
        public int Count { get; set; }
        public int MaxCount { get; set; }
    }
}
