using System;
using UnityEngine;
using ZendaRa.StrategyGameKit;

namespace ZendaRa
{
    /// <summary>
    /// The framework object: it carries the managers and reports through loadEvent how the load
    /// ended.
    /// </summary>
    public class ZendaRaFramework : MonoBehaviour
    {
        public Action<LoadEvenetType> loadEvent;

        /// <summary>
        /// Makes the framework object from the prefab at path and adds its managers; GameData
        /// loads the tables and the profile as it is added.
        /// </summary>
        public static ZendaRaFramework Create(string path)
        {
            GameObject frameworkObject = (GameObject)Instantiate(Resources.Load(path, typeof(GameObject)));
            ZendaRaFramework framework = frameworkObject.AddComponent<ZendaRaFramework>();
            frameworkObject.AddComponent<GameData>();
            frameworkObject.AddComponent<AudioManager>();
            frameworkObject.AddComponent<PluginManager>();
            frameworkObject.AddComponent<ResourceManager>();
            frameworkObject.AddComponent<ZendaRaData>();
            return framework;
        }

        /// <summary>
        /// Runs in the first frame after Create, so a loadEvent set after Create returns hears it.
        /// GameData publishes itself only once every table and the profile have loaded.
        /// </summary>
        void Start()
        {
            if (GameData.Instance == GetComponent<GameData>() && loadEvent != null)
            {
                loadEvent(LoadEvenetType.LOAD_SUCCESS);
            }
        }
    }
}
