/*
 * Carries one DamageInfo to event listeners; the read-only property returns the very instance
 * given to the constructor, so a later Clear on it empties what listeners hold.
 */
using System;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Arguments of DamageBox_Warrior.DamageEvent.
    /// </summary>
    public class DamageInfoEventArgs : EventArgs
    {
        private DamageInfo damageInfo;

        public DamageInfoEventArgs(DamageInfo damageInfo)
        {
            this.damageInfo = damageInfo;
        }

        public DamageInfo DamageInfo
        {
            get
            {
                return damageInfo;
            }
        }
    }
}
