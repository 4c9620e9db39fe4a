namespace ZendaRa
{
    /// <summary>
    /// A pair of ints; Null (-1, -1) marks an unset value.
    /// </summary>
    public struct int2
    {
        public static readonly int2 Null = new int2(-1, -1);

        public int x;
        public int y;

        public int2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
