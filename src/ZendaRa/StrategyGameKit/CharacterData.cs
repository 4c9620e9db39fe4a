namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A character's table rows and current stats.
    /// </summary>
    public class CharacterData
    {
        public NPCData npcData;
        public MonsterData monsterData;
        public int hp;
        public int attack;
        public int defence;
    }
}
