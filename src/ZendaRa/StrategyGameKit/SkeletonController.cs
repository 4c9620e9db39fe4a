namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Drawing state of a character's skeleton; a higher SortingOrder is drawn above.
    /// </summary>
    public class SkeletonController
    {
        private int sortingOrder;

        public int SortingOrder
        {
            get
            {
                return sortingOrder;
            }
            set
            {
                sortingOrder = value;
            }
        }
    }
}
