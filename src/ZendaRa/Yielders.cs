using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Shares one WaitForSeconds per duration, so coroutines do not allocate a new one each time.
    /// </summary>
    public static class Yielders
    {
        private static readonly Dictionary<float, WaitForSeconds> waitForSecondsCache = new Dictionary<float, WaitForSeconds>();

        public static WaitForSeconds GetWaitForSeconds(float seconds)
        {
            WaitForSeconds wait;
            if (!waitForSecondsCache.TryGetValue(seconds, out wait))
            {
                wait = new WaitForSeconds(seconds);
                waitForSecondsCache.Add(seconds, wait);
            }
            return wait;
        }
    }
}
