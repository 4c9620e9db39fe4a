using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// The UI sprite collections, in the order of the settings file (collection n is line n).
    /// </summary>
    [Serializable]
    public class SpriteCollectionConfig
    {
        public List<UISpriteCollection> uiSpriteCollectionList = new List<UISpriteCollection>();
    }

    /// <summary>
    /// A named list of UI sprites.
    /// </summary>
    [Serializable]
    public class UISpriteCollection
    {
        public string name;
        public List<Sprite> spriteList = new List<Sprite>();
    }
}
