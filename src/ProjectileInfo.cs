/*
 * Holds a projectile's launch data: attack id, target character and position, base position,
 * direction and order in team. Clear resets every field so an instance can be reused.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class ProjectileInfo
{
    public string AttackId;

    public Character target;

    public Vector3 targetPosition;

    public Vector3 basePosition;

    public Vector2 direction;

    public int2 orderInTeam;

    public void Clear()
    {
        AttackId = null;
        target = null;
        targetPosition = Vector3.zero;
        basePosition = Vector3.zero;
        direction = Vector2.zero;
        orderInTeam = int2.Null;
    }
}
