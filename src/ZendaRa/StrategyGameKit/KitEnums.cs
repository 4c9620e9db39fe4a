namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The side a character fights on.
    /// </summary>
    public enum TeamType
    {
        Player = 0,
        Opponent = 1,
    }

    /// <summary>
    /// Whether a damage box hits one target or all it overlaps.
    /// </summary>
    public enum AttackCountType
    {
        One = 0,
        All = 1,
    }

    /// <summary>
    /// Kind of damage dealt.
    /// </summary>
    public enum DamageType
    {
        Normal = 0,
        Crit = 1,
    }

    /// <summary>
    /// Physics layer numbers of the two sides.
    /// </summary>
    public static class Layer
    {
        public const int Player = 8;
        public const int Enemy = 9;
    }
}
