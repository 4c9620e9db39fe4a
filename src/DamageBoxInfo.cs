using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

/// <summary>
/// The damage box information.
/// </summary>
public class DamageBoxInfo
{
    /// <summary>
    /// Used by DamageBox_Warrior.Init as the box's AttackDataId.
    /// </summary>
    public string AttackId;

    /// <summary>
    /// When set, the box position comes from CollisionPosition and its hits count against this
    /// projectile's pierce limit.
    /// </summary>
    public Projectile_Evo ParentProjectile;

    /// <summary>
    /// Rotation in degrees passed to the square box cast; circles ignore it.
    /// </summary>
    public float angle = 0;

    public Collider2D Collider2D;

    public Vector3 CollisionPosition;

    /// <summary>
    /// 伤害盒打出的特效, 挂载背景排序组件后需要修改其Layer 属性, 将其值改为背景Layer.
    /// </summary>
    public GameObject DamageBoxEffectGameObject;

    /// <summary>
    /// The name of the follow bone.
    /// </summary>
    public string FollowBoneName;

    /// <summary>
    /// The box whose x equals y triggers the owner's AttackOver when it is removed.
    /// </summary>
    public int2 orderInTeam;

    /// <summary>
    /// Resets references so a reused info carries nothing from the previous box; angle and
    /// CollisionPosition keep their values.
    /// </summary>
    public void Clear()
    {
        AttackId = null;
        ParentProjectile = null;
        Collider2D = null;
        DamageBoxEffectGameObject = null;
        FollowBoneName = null;
        orderInTeam = int2.Null;
    }
}
