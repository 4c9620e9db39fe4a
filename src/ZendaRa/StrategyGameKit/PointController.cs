using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Finds the named points (child transforms) under a character.
    /// </summary>
    public class PointController
    {
        private Character character;

        public PointController(Character character)
        {
            this.character = character;
        }

        /// <summary>
        /// The first transform named name anywhere under the character; when there is none,
        /// the character's own transform if orSelf, else null.
        /// </summary>
        public Transform GetPoint(string name, bool orSelf)
        {
            Transform point = FindInChildren(character.transform, name);
            if (point == null && orSelf)
            {
                point = character.transform;
            }
            return point;
        }

        private static Transform FindInChildren(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.gameObject.name == name)
                {
                    return child;
                }
                Transform found = FindInChildren(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
