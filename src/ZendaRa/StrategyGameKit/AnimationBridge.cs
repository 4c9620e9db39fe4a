using System.Collections;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Reaches a character's Spine skeleton animations and holds them for hit-stops.
    /// </summary>
    public class AnimationBridge
    {
        /// <summary>
        /// Seconds that one count of AnimationStuck holds the animation.
        /// </summary>
        private const float STUCK_TIME_PER_COUNT = 0.05f;

        private Character character;
        private Spine.Unity.SkeletonAnimation[] skeletonAnimation;
        /// <summary>
        /// Raised by every stuck, so only the latest wait restores the animation.
        /// </summary>
        private int stuckVersion;

        public AnimationBridge(Character character)
        {
            this.character = character;
        }

        /// <summary>
        /// The SkeletonAnimation components in the character's hierarchy, looked up until found.
        /// </summary>
        public Spine.Unity.SkeletonAnimation[] SkeletonAnimation
        {
            get
            {
                if (skeletonAnimation == null || skeletonAnimation.Length == 0)
                {
                    skeletonAnimation = character.GetComponentsInChildren<Spine.Unity.SkeletonAnimation>();
                }
                return skeletonAnimation;
            }
        }

        /// <summary>
        /// Stops every skeleton for count * 0.05 seconds, then plays them at normal speed again.
        /// A new stuck restarts the wait.
        /// </summary>
        public void AnimationStuck(int count)
        {
            SetTimeScale(0f);
            stuckVersion++;
            character.StartCoroutine(Unstuck(stuckVersion, count * STUCK_TIME_PER_COUNT));
        }

        private IEnumerator Unstuck(int version, float time)
        {
            yield return Yielders.GetWaitForSeconds(time);
            if (version == stuckVersion)
            {
                SetTimeScale(1f);
            }
        }

        private void SetTimeScale(float timeScale)
        {
            Spine.Unity.SkeletonAnimation[] skeletons = SkeletonAnimation;
            for (int i = 0; i < skeletons.Length; i++)
            {
                if (skeletons[i] != null)
                {
                    skeletons[i].timeScale = timeScale;
                }
            }
        }
    }
}
