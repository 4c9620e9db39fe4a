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
        /// Reads one collection per non-empty line, "Name&lt;TAB&gt;path,path,...", and loads each
        /// sprite path. A line with only a name gives an empty collection.
        /// </summary>
        static SpriteCollectionConfig LoadSpriteCollectionConfig(string path)
        {
            SpriteCollectionConfig config = new SpriteCollectionConfig();
            TextAsset textAsset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
            if (textAsset == null)
            {
                Debugx.LogError("Sprite collection config not found: " + path);
                return config;
            }

            foreach (string iter in textAsset.text.Split('\n'))
            {
                string line = iter.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                UISpriteCollection collection = new UISpriteCollection();
                collection.name = cells[0].Trim();
                collection.spriteList = new List<Sprite>();
                if (cells.Length > 1)
                {
                    foreach (string spritePath in TableUtil.LoadStringArray(cells[1]))
                    {
                        string trimmed = spritePath.Trim();
                        if (trimmed.Length > 0)
                        {
                            collection.spriteList.Add(Resources.Load(trimmed, typeof(Sprite)) as Sprite);
                        }
                    }
                }
                config.uiSpriteCollectionList.Add(collection);
            }
            return config;
        }
    }
}
