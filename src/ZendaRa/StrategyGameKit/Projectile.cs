/*
 * Base pooled projectile that caches its physics body, sprite renderer and collider. It exposes
 * them, with its owner and data, through read-only properties. InitOnce sets layerMask to -1,
 * which in Unity selects every layer. Init, SetLayerMask and LaunchDamageBox do nothing here, and
 * the three Hit methods only disable the component.
 */
using System.Collections;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class Projectile : PoolObject
    {
        protected int targetGroundLayer;
        protected System.Collections.Generic.HashSet<int> targetHashSet;
        protected float duration;
        protected Rigidbody2D rgdbody2D;
        protected SpriteRenderer spriteRenderer;
        protected Character character;
        protected Collider2D collider2D;
        protected ProjectileData projectileData;
        protected RaycastHit2D[] raycastHit2DArray;
        protected string[] damageBoxArray;

        protected int layerMask;
        private const int MAX_HIT = 10;
        private int groundLayerId;
        private int defenceLayerId;

        private int currPassiveNum;

        public Rigidbody2D Rigidbody2D
        {
            get
            {
                return rgdbody2D;
            }
        }

        public SpriteRenderer SpriteRenderer
        {
            get
            {
                return spriteRenderer;
            }
        }

        public Character Character
        {
            get
            {
                return character;
            }
        }

        public Collider2D Collider2D
        {
            get
            {
                return collider2D;
            }
        }

        public ProjectileData ProjectileData
        {
            get
            {
                return projectileData;
            }
        }

        /// <summary>
        /// The null checks let repeated InitOnce calls keep components already found. The sprite
        /// renderer and collider come from the first match on this object or its children.
        /// </summary>
        public override void InitOnce()
        {
            base.InitOnce();
            if (rgdbody2D == null)
            {
                rgdbody2D = GetComponent<Rigidbody2D>();
            }
            if (spriteRenderer == null)
            {
                spriteRenderer = GetComponentInChildren<SpriteRenderer>();
            }
            if (collider2D == null)
            {
                collider2D = GetComponentInChildren<Collider2D>();
            }
            layerMask = -1;
        }

        public virtual void Init(ProjectileData projectileData, Character parent, Vector2 shootVector)
        {
        }

        /// <summary>
        /// Returns the projectile to the pool after time seconds.
        /// </summary>
        IEnumerator DestroySelf(float time)
        {
            yield return Yielders.GetWaitForSeconds(time);
            ResourceManager.Instance.ReturnObjectToPool(gameObject, true);
        }

        protected virtual void SetLayerMask()
        {
        }

        protected virtual IEnumerator LaunchDamageBox(string[] damageBoxArray, Character target = null)
        {

            yield return null;
        }

        /// <summary>
        /// Disabling the component stops Unity's Update and FixedUpdate calls on it.
        /// </summary>
        public virtual void HitGround()
        {
            enabled = false;
        }

        public virtual void HitOpponent(Transform parent)
        {
            enabled = false;
        }

        protected virtual void HitDefence(GameObject target)
        {
            enabled = false;
        }
    }
}
