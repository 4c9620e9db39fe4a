using System;

namespace ZendaRa
{
    /// <summary>
    /// What kind of unit a character is.
    /// </summary>
    public enum CharacterType
    {
        Ground = 0,
        Sky = 1,
        Building = 2,
    }

    /// <summary>
    /// How a character dies: it disappears, or flashes out.
    /// </summary>
    public enum DeathType
    {
        Disappear = 0,
        Flash = 1,
    }

    /// <summary>
    /// The path a projectile flies along.
    /// </summary>
    public enum PathType
    {
        Line = 0,
        Parabola = 1,
    }

    /// <summary>
    /// Which teams an attack hits.
    /// </summary>
    [Flags]
    public enum AttackTeamType
    {
        ToSelf = 1,
        ToAllOpponent = 2,
        ToAllTeammate = 4,
    }

    /// <summary>
    /// Which kinds of unit an attack hits.
    /// </summary>
    [Flags]
    public enum AttackTargetType
    {
        ToGround = 1,
        ToSky = 2,
        ToBuilding = 4,
    }

    /// <summary>
    /// How a projectile turns in flight: not at all, or following its direction.
    /// </summary>
    public enum RotateType
    {
        None = 0,
        Follow = 1,
    }

    /// <summary>
    /// Whether a projectile stops at its first hit or passes through targets.
    /// </summary>
    public enum PassThroughType
    {
        NONE = 0,
        Pass = 1,
    }

    /// <summary>
    /// Shape of a hit box.
    /// </summary>
    public enum BoxType
    {
        Square = 0,
        Circle = 1,
    }

    /// <summary>
    /// What a store product gives.
    /// </summary>
    public enum IapProductType
    {
        Coin = 0,
    }

    /// <summary>
    /// How the framework's load ended.
    /// </summary>
    public enum LoadEvenetType
    {
        LOAD_SUCCESS = 0,
        NETWORK_TIMEOUT = 1,
    }
}
