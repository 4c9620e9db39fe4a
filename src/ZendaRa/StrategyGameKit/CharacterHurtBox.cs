using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Sits on a character's collider object and takes the damage of the boxes that hit it.
    /// </summary>
    public class CharacterHurtBox : MonoBehaviour
    {
        /// <summary>
        /// Tag of the collider part last hit, set by the damage box.
        /// </summary>
        public string hurtPosition;

        private Character character;

        /// <summary>
        /// The character this hurt box belongs to, looked up on first use.
        /// </summary>
        public Character Character
        {
            get
            {
                if (character == null)
                {
                    character = GetComponentInParent<Character>();
                }
                return character;
            }
        }

        /// <summary>
        /// Takes the attacker's attack less this character's defence, at least 1, from its hp,
        /// which stops at 0; at 0 hp the character goes into its death movement.
        /// Example: attack 30 against defence 10 takes 20.
        /// </summary>
        public void Damage(DamageInfo damageInfo)
        {
            CharacterData attackerData = damageInfo.DamageBox.Character.CharacterData;
            CharacterData targetData = Character.CharacterData;

            int damage = Mathf.Max(1, attackerData.attack - targetData.defence);
            targetData.hp = Mathf.Max(0, targetData.hp - damage);
            if (targetData.hp == 0)
            {
                Character.CurrentMovement = Character.DeathMovement;
            }
        }
    }
}
