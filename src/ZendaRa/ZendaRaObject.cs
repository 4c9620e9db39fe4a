namespace ZendaRa
{
    /// <summary>
    /// Base of the table rows: what the object costs in coins and in ad credits.
    /// </summary>
    public class ZendaRaObject
    {
        public int GoldNeed;
        public int AdsNeed;
    }
}
