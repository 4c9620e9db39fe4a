using System;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The settings of one kind of damage box, keyed by Id (also the prefab name under
    /// Prefab/DamageBox/).
    /// </summary>
    [Serializable]
    public class DamageBoxData
    {
        /// <summary>
        /// Where the particle offset is measured: in world axes, or turned with the box.
        /// </summary>
        public enum PartcleOffsetType
        {
            Global,
            Local
        }

        public string Id;
        /// <summary>
        /// Seconds before the box goes back to the pool.
        /// </summary>
        public float duration;
        public BoxType boxType;
        /// <summary>
        /// Width and height of a square; x is the diameter of a circle.
        /// </summary>
        public Vector2 boxSize;
        /// <summary>
        /// Offset from the owner's point; x is mirrored by the owner's facing.
        /// </summary>
        public Vector2 offset;
        public AttackTeamType attackTeamType;
        public AttackTargetType attackTargetType;
        public AttackCountType attackCountType;
        /// <summary>
        /// Whether a hit holds the owner's animation for a moment.
        /// </summary>
        public bool isPauseOnce;
        /// <summary>
        /// Sound played when the box starts; "-1" for none.
        /// </summary>
        public string toneId;
        public float shockScreenTime;
        public float shockScreenAmplitude;
        /// <summary>
        /// Effect prefab under Prefab/Effect/; "-1" for none.
        /// </summary>
        public string effectResourcePath;
        public PartcleOffsetType particleOffsetType;
        public Vector2 particleOffset;
        /// <summary>
        /// Seconds before the effect is destroyed.
        /// </summary>
        public float particleDuration;
        /// <summary>
        /// Sorting factor of the effect; negative keeps its order.
        /// </summary>
        public float particleLayerFactor;
    }
}
