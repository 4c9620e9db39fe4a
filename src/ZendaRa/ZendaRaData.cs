using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Shared UI data on the framework object: the sprite collections read from the settings file
    /// "Config/SpriteCollectionConfig".
    /// </summary>
    public class ZendaRaData : MonoBehaviour
    {
        const string SpriteCollectionConfigPath = "Config/SpriteCollectionConfig";

        public static ZendaRaData Instance;
        public SpriteCollectionConfig spriteCollectionConfig;

        void Awake()
        {
            Instance = this;
            spriteCollectionConfig = LoadSpriteCollectionConfig(SpriteCollectionConfigPath);
        }

        /// <summary>
        /// Reads one collection per line, "Name&lt;TAB&gt;path,path,...", and loads each sprite path.
        /// A line with only a name gives an empty collection.
        /// </summary>
        static SpriteCollectionConfig LoadSpriteCollectionConfig(string path)
        {
            SpriteCollectionConfig config = new SpriteCollectionConfig();
            TextAsset textAsset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
            foreach (string iter in textAsset.text.Split('\n'))
            {
                string[] cells = iter.Trim().Split('\t');
                if (cells[0].Length == 0)
                {
                    continue;
                }
                UISpriteCollection collection = new UISpriteCollection();
                collection.name = cells[0];
                foreach (string spritePath in TableUtil.LoadStringArray(cells.Length > 1 ? cells[1] : null))
                {
                    collection.spriteList.Add(Resources.Load(spritePath, typeof(Sprite)) as Sprite);
                }
                config.uiSpriteCollectionList.Add(collection);
            }
            return config;
        }
    }
}
