using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Lookups used by the damage kit.
    /// </summary>
    public static class CharacterExtension
    {
        /// <summary>
        /// The character that owns the collider, or null.
        /// </summary>
        public static Character GetCharacter(this Collider2D collider)
        {
            return collider.GetComponentInParent<Character>();
        }

        /// <summary>
        /// Whether the transform's object has a component of type T.
        /// </summary>
        public static bool HasComponent<T>(this Transform transform) where T : Component
        {
            return transform.GetComponent<T>() != null;
        }
    }
}
