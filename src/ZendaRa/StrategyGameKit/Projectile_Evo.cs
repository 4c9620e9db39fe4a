using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A flying projectile whose damage boxes share one pierce count.
    /// </summary>
    public class Projectile_Evo : Projectile
    {
        private HashSet<int> targetDamagedHashSet = new HashSet<int>();

        /// <summary>
        /// Instance ids of the characters this projectile's boxes have damaged; its boxes stop
        /// damaging once it holds ProjectileData.passnumber ids.
        /// </summary>
        public HashSet<int> TargetDamagedHashSet
        {
            get
            {
                return targetDamagedHashSet;
            }
        }

        /// <summary>
        /// Keeps the data and the owner, forgets the characters damaged before and moves the
        /// projectile along shootVector at the data's speed.
        /// </summary>
        public override void Init(ProjectileData projectileData, Character parent, Vector2 shootVector)
        {
            this.projectileData = projectileData;
            this.character = parent;
            targetDamagedHashSet.Clear();

            // The projectile moves by its Rigidbody2D, which InitOnce found; a prefab without one
            // gets one.
            if (rgdbody2D == null)
            {
                rgdbody2D = gameObject.AddComponent<Rigidbody2D>();
            }
            rgdbody2D.velocity = shootVector.normalized * projectileData.speed;
        }
    }
}
