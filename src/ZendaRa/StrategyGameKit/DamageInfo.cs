using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// One hit of a damage box, handed to the hurt box it damages.
    /// </summary>
    public class DamageInfo
    {
        public DamageBox_Warrior DamageBox;
        /// <summary>
        /// Velocity of the projectile that carried the box; zero without one.
        /// </summary>
        public Vector2 damageCauserVelocity;
        /// <summary>
        /// Tag of the collider part that was hit.
        /// </summary>
        public string HurtPart;
        /// <summary>
        /// The collider that was hit.
        /// </summary>
        public Collider2D Collider2D;

        public DamageInfo(DamageBox_Warrior damageBox)
        {
            DamageBox = damageBox;
        }

        /// <summary>
        /// Resets every field, the box included; the caller sets DamageBox again.
        /// </summary>
        public void Clear()
        {
            DamageBox = null;
            damageCauserVelocity = Vector2.zero;
            HurtPart = null;
            Collider2D = null;
        }
    }
}
