// Stand-in for an ad network's rewarded-video plug-in.
using System;

namespace AdPlugin
{
    /// <summary>
    /// A rewarded video ad.
    /// </summary>
    public static class RewardedAd
    {
        /// <summary>
        /// Plays a rewarded ad and calls onClosed with whether it was watched to the end; this
        /// stand-in's ad is always watched to the end.
        /// </summary>
        public static void Show(Action<bool> onClosed)
        {
            if (onClosed != null)
            {
                onClosed(true);
            }
        }
    }
}
