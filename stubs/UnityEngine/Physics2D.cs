// Stand-in for the Unity engine's 2D physics (colliders, Rigidbody2D and the zero-distance casts):
// not the real engine. Colliders are axis-aligned; the cast box may be rotated.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Colliders sit at their transform position plus offset, and each cast tests every enabled
    /// collider on an active object and a masked layer for overlap, stopping once results is full.
    /// Unlike Unity, a BoxCollider2D here ignores its transform's rotation and scale.
    /// </summary>
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 Center
        {
            get { return (Vector2)transform.position + offset; }
        }

        internal abstract bool OverlapsBox(Vector2 center, Vector2 halfSize, float angle);

        internal abstract bool OverlapsCircle(Vector2 center, float radius);

        /// <summary>
        /// The point in the box's own frame (centre at the origin, rotated back by angle).
        /// </summary>
        internal static Vector2 ToBoxFrame(Vector2 point, Vector2 center, float angle)
        {
            double a = -angle * Math.PI / 180;
            Vector2 d = point - center;
            return new Vector2((float)(d.x * Math.Cos(a) - d.y * Math.Sin(a)), (float)(d.x * Math.Sin(a) + d.y * Math.Cos(a)));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>
        /// Separating-axis test of this box against a box rotated by angle.
        /// </summary>
        internal override bool OverlapsBox(Vector2 center, Vector2 halfSize, float angle)
        {
            Vector2 half = size / 2;
            double a = angle * Math.PI / 180;
            Vector2 u = new Vector2((float)Math.Cos(a), (float)Math.Sin(a));
            Vector2 v = new Vector2(-u.y, u.x);
            Vector2 d = center - Center;
            foreach (Vector2 axis in new[] { new Vector2(1, 0), new Vector2(0, 1), u, v })
            {
                float mine = half.x * Math.Abs(axis.x) + half.y * Math.Abs(axis.y);
                float other = halfSize.x * Math.Abs(u.x * axis.x + u.y * axis.y) + halfSize.y * Math.Abs(v.x * axis.x + v.y * axis.y);
                if (Math.Abs(d.x * axis.x + d.y * axis.y) > mine + other)
                {
                    return false;
                }
            }
            return true;
        }

        internal override bool OverlapsCircle(Vector2 center, float radius)
        {
            Vector2 half = size / 2;
            Vector2 d = center - Center;
            Vector2 outside = new Vector2(Math.Max(Math.Abs(d.x) - half.x, 0), Math.Max(Math.Abs(d.y) - half.y, 0));
            return outside.magnitude <= radius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool OverlapsBox(Vector2 center, Vector2 halfSize, float angle)
        {
            Vector2 local = ToBoxFrame(Center, center, angle);
            Vector2 outside = new Vector2(Math.Max(Math.Abs(local.x) - halfSize.x, 0), Math.Max(Math.Abs(local.y) - halfSize.y, 0));
            return outside.magnitude <= radius;
        }

        internal override bool OverlapsCircle(Vector2 center, float otherRadius)
        {
            return (center - Center).magnitude <= radius + otherRadius;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct RaycastHit2D
    {
        private Collider2D hitCollider;

        internal RaycastHit2D(Collider2D collider)
        {
            hitCollider = collider;
        }

        public Collider2D collider
        {
            get { return hitCollider; }
        }
    }

    /// <summary>
    /// Only zero-distance casts are modelled: they report the enabled colliders on a layer of the
    /// mask that overlap the shape, in the order the colliders were made.
    /// </summary>
    public static class Physics2D
    {
        /// <summary>
        /// direction and distance are ignored, so only the box at origin is tested, whereas Unity
        /// sweeps it along direction for distance.
        /// </summary>
        public static int BoxCastNonAlloc(Vector2 origin, Vector2 size, float angle, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask)
        {
            return Cast(results, layerMask, c => c.OverlapsBox(origin, size / 2, angle));
        }

        public static int CircleCastNonAlloc(Vector2 origin, float radius, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask)
        {
            return Cast(results, layerMask, c => c.OverlapsCircle(origin, radius));
        }

        private static int Cast(RaycastHit2D[] results, int layerMask, Func<Collider2D, bool> overlaps)
        {
            int count = 0;
            foreach (Component component in PlayerLoop.components.ToArray())
            {
                Collider2D collider = component as Collider2D;
                if (count < results.Length && collider != null && collider.enabled && collider.gameObject.activeInHierarchy
                    && (layerMask & (1 << collider.gameObject.layer)) != 0 && overlaps(collider))
                {
                    results[count++] = new RaycastHit2D(collider);
                }
            }
            return count;
        }
    }
}
