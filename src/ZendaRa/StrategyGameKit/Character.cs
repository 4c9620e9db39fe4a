using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A fighting unit. Holds its team, stats and movement state and the helpers that the damage
    /// kit reaches through it; Init sets it up from an NPCData row.
    /// </summary>
    public class Character : MonoBehaviour
    {
        public TeamType TeamType;
        /// <summary>
        /// 1 when facing right, -1 when facing left.
        /// </summary>
        public int FacingDirection = 1;

        private CharacterData characterData;
        private CharacterHurtBox characterHurtBox;
        private SkeletonController skeletonController;
        private AnimationBridge animationBridge;
        private PointController pointController;
        private Attacks attacks;
        private Movement idleMovement;
        private Movement deathMovement;
        private Movement currentMovement;

        public int InstanceId
        {
            get
            {
                return gameObject.GetInstanceID();
            }
        }

        public CharacterData CharacterData
        {
            get
            {
                return characterData;
            }
        }

        /// <summary>
        /// The hurt box in the character's hierarchy, looked up on first use.
        /// </summary>
        public CharacterHurtBox CharacterHurtBox
        {
            get
            {
                if (characterHurtBox == null)
                {
                    characterHurtBox = GetComponentInChildren<CharacterHurtBox>();
                }
                return characterHurtBox;
            }
        }

        public SkeletonController SkeletonController
        {
            get
            {
                return skeletonController;
            }
        }

        public AnimationBridge AnimationBridge
        {
            get
            {
                return animationBridge;
            }
        }

        public PointController PointController
        {
            get
            {
                return pointController;
            }
        }

        public Attacks Attacks
        {
            get
            {
                return attacks;
            }
        }

        public Movement CurrentMovement
        {
            get
            {
                return currentMovement;
            }
            set
            {
                currentMovement = value;
            }
        }

        /// <summary>
        /// The movement a dead character is in.
        /// </summary>
        public Movement DeathMovement
        {
            get
            {
                return deathMovement;
            }
        }

        private void Awake()
        {
            CreateParts();
        }

        /// <summary>
        /// Sets the character up from an NPCData row: its hp, attack and defence, the MonsterData
        /// that characterId names, its team, and the team's physics layer on the character and its
        /// hurt box. The character is alive afterwards.
        /// </summary>
        public void Init(NPCData npcData, TeamType teamType)
        {
            // Awake has not run yet when the component was added to an inactive object.
            if (characterData == null)
            {
                CreateParts();
            }

            TeamType = teamType;
            characterData.npcData = npcData;
            characterData.monsterData = GameData.Instance.monsterDataDictionary[npcData.characterId];
            characterData.hp = npcData.hp;
            characterData.attack = npcData.attack;
            characterData.defence = npcData.defence;
            currentMovement = idleMovement;

            int layer = teamType == TeamType.Player ? Layer.Player : Layer.Enemy;
            gameObject.layer = layer;
            if (CharacterHurtBox != null)
            {
                CharacterHurtBox.gameObject.layer = layer;
            }
        }

        private void CreateParts()
        {
            characterData = new CharacterData();
            skeletonController = new SkeletonController();
            animationBridge = new AnimationBridge(this);
            pointController = new PointController(this);
            attacks = new Attacks();
            idleMovement = new Movement("Idle");
            deathMovement = new Movement("Death");
            currentMovement = idleMovement;
        }
    }
}
