using System.Collections.Generic;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A character's current attack.
    /// </summary>
    public class Attacks
    {
        private List<Character> thisAttackDamagedCharacterList = new List<Character>();

        /// <summary>
        /// The characters that the current attack has damaged, each once.
        /// </summary>
        public List<Character> ThisAttackDamagedCharacterList
        {
            get
            {
                return thisAttackDamagedCharacterList;
            }
        }

        /// <summary>
        /// Ends the current attack, so the next one starts with an empty damaged list.
        /// </summary>
        public void AttackOver()
        {
            thisAttackDamagedCharacterList.Clear();
        }
    }
}
