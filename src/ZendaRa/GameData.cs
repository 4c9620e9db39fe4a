/*
 * Holds every data table as a list in row order plus a dictionary keyed by id string, each pair
 * filled through out parameters by that table's GenerateData. Other code reads the tables through
 * the static Instance: MonsterLabView looks monsters up by id.ToString(), and both MonsterLabView
 * and PluginManager use profileList[0] as the player. Awake loads the ten tables in a fixed order
 * with profiles last, and assigns Instance only after every load has returned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Every data table, loaded through each table's manager when the framework object wakes.
    /// </summary>
    public class GameData : MonoBehaviour
    {
        /// <summary>
        /// Stays null until an Awake has finished all ten loads, so a set Instance means each table
        /// of that object loaded.
        /// </summary>
        public static GameData Instance;

        /// <summary>
        /// Index 0 is the player profile that the lab screen, the purchase grant and the test host
        /// all read and change.
        /// </summary>
        public List<Profile> profileList;
        public Dictionary<string, Profile> profileDictionary;
        public List<GlobalData> globalDataList;
        public Dictionary<string, GlobalData> globalDataDictionary;
        public List<MonsterData> monsterDataList;
        /// <summary>
        /// Keyed by the id as a string, so callers holding an int id must convert it first; a
        /// missing key throws.
        /// </summary>
        public Dictionary<string, MonsterData> monsterDataDictionary;
        public List<NPCData> npcDataList;
        public Dictionary<string, NPCData> npcDataDictionary;
        public List<ProjectileData> projectileDataList;
        public Dictionary<string, ProjectileData> projectileDataDictionary;
        public List<RechargeData> rechargeDataList;
        public Dictionary<string, RechargeData> rechargeDataDictionary;
        public List<IapProduct> iapProductList;
        public Dictionary<string, IapProduct> iapProductDictionary;
        public List<SignInData> signInDataList;
        public Dictionary<string, SignInData> signInDataDictionary;
        public List<StageData> stageDataList;
        public Dictionary<string, StageData> stageDataDictionary;
        public List<GuideData> guideDataList;
        public Dictionary<string, GuideData> guideDataDictionary;

        /// <summary>
        /// A row that does not parse stops the load here, and Instance is then left as it was.
        /// </summary>
        void Awake()
        {
            // GlobalDataManager builds its dictionary with ToDictionary, so two rows with the same
            // Id throw here and no later table is loaded.
            GlobalDataManager.GenerateData(out globalDataList, out globalDataDictionary);
            MonsterDataManager.GenerateData(out monsterDataList, out monsterDataDictionary);
            NPCDataManager.GenerateData(out npcDataList, out npcDataDictionary);
            ProjectileDataManager.GenerateData(out projectileDataList, out projectileDataDictionary);
            RechargeDataManager.GenerateData(out rechargeDataList, out rechargeDataDictionary);
            IapProductManager.GenerateData(out iapProductList, out iapProductDictionary);
            SignInDataManager.GenerateData(out signInDataList, out signInDataDictionary);
            StageDataManager.GenerateData(out stageDataList, out stageDataDictionary);
            GuideDataManager.GenerateData(out guideDataList, out guideDataDictionary);
            ProfileManager.GenerateData(out profileList, out profileDictionary);
            Instance = this;
        }
    }
}
