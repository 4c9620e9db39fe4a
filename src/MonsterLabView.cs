using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

/// <summary>
/// The monster lab screen: shows the owned monsters in the bag slots (0-11), the saved merge
/// slots (12, 13), the selected monster's info and the possible merge results.
/// </summary>
public class MonsterLabView : MonoBehaviour
{
    public static MonsterLabView Instance;

    public Text monsterNameText;
    public Text monsterDescribeText;
    public Text possibleMonsterText;

    const int BagSlotCount = 12;
    const int LeftComposeIndex = 12;
    const int RightComposeIndex = 13;

    /// <summary>
    /// The slots of this screen, indexed by bagIndex (null where no slot has that index).
    /// </summary>
    BagItem[] bagItems = new BagItem[0];

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        // The slots are collected before any ID is set, since the merge slots' setter calls
        // ShowPossibleMonster, which reads them.
        CollectBagItems();

        string[] owned = GameData.Instance.profileList[0].AlreadyOwnedMonster;
        for (int i = 0; i < BagSlotCount; i++)
        {
            BagItem slot = GetBagItem(i);
            if (slot != null)
            {
                slot.ID = i < owned.Length ? int.Parse(owned[i]) : -1;
            }
        }

        BagItem left = GetBagItem(LeftComposeIndex);
        if (left != null)
        {
            left.ID = (int)PlayerPrefs.GetFloat("CurrentLeftComposeID", -1);
        }
        BagItem right = GetBagItem(RightComposeIndex);
        if (right != null)
        {
            right.ID = (int)PlayerPrefs.GetFloat("CurrentRightComposeID", -1);
        }
    }

    /// <summary>
    /// The slot with this bagIndex, or null when the screen has none.
    /// </summary>
    public BagItem GetBagItem(int bagIndex)
    {
        if (bagIndex < 0 || bagIndex >= bagItems.Length)
        {
            return null;
        }
        return bagItems[bagIndex];
    }

    /// <summary>
    /// Shows the name and description of the monster with this id.
    /// </summary>
    public void UpdateMonsterInfo(int id)
    {
        MonsterData monsterData = GameData.Instance.monsterDataDictionary[id.ToString()];
        if (monsterNameText != null)
        {
            monsterNameText.text = monsterData.name;
        }
        if (monsterDescribeText != null)
        {
            monsterDescribeText.text = monsterData.describe;
        }
    }

    /// <summary>
    /// While both merge slots hold a monster, shows the names of the monsters one quality above
    /// the better of the two, joined by ", "; clears the preview otherwise.
    /// </summary>
    public void ShowPossibleMonster()
    {
        if (possibleMonsterText == null)
        {
            return;
        }
        BagItem left = GetBagItem(LeftComposeIndex);
        BagItem right = GetBagItem(RightComposeIndex);
        if (left == null || right == null || left.ID <= 0 || right.ID <= 0)
        {
            possibleMonsterText.text = string.Empty;
            return;
        }

        int bestQuality = System.Math.Max(GetQuality(left.ID), GetQuality(right.ID));
        IEnumerable<string> names = GameData.Instance.monsterDataList
            .Where(monsterData => monsterData.quality == bestQuality + 1)
            .Select(monsterData => monsterData.name);
        possibleMonsterText.text = string.Join(", ", names);
    }

    int GetQuality(int id)
    {
        return GameData.Instance.monsterDataDictionary[id.ToString()].quality;
    }

    void CollectBagItems()
    {
        BagItem[] found = GetComponentsInChildren<BagItem>();
        int size = 0;
        foreach (BagItem slot in found)
        {
            size = System.Math.Max(size, slot.bagIndex + 1);
        }
        bagItems = new BagItem[size];
        foreach (BagItem slot in found)
        {
            if (slot.bagIndex >= 0)
            {
                bagItems[slot.bagIndex] = slot;
            }
        }
    }
}
