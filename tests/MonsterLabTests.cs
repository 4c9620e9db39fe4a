/*
 * Drives the monster lab through the same calls a pointer makes: entering a slot starts a drag
 * from it, entering a second slot picks the target, and OnPointerUp on MonsterDragItem.Instance
 * completes the move. Each test builds a fresh lab on a started GameHost. It then checks slot IDs,
 * coins, the owned and team lists and the saved merge slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The monster lab: monsters dragged between bag, merge slots, shop and selling through
/// BagItem's pointer events and MonsterDragItem's release, kept in step with the profile.
/// </summary>
public class MonsterLabTests
{
    [Fact]
    public void ShopMonsterDroppedOnEmptyBagSlotIsBoughtAndTheDragEnds()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject root;
            BagItem[] slots = BuildLab(host, out root);
            // The test expects the pool's first child, the drop highlight, to show only while a
            // drag is live.
            GameObject highlight = DragBagItemPool.Instance.transform.GetChild(0).gameObject;

            slots[14].OnPointerEnter(new PointerEventData());
            Assert.Equal(104, MonsterDragItem.Instance.ID);
            Assert.True(highlight.activeSelf);
            slots[2].OnPointerEnter(new PointerEventData());
            MonsterDragItem.Instance.OnPointerUp(new PointerEventData());

            // Coins start at 500, so buying 104 cost 200; shop slot 14 still holds 104, so buying
            // does not use up the stock.
            Assert.Equal(300, host.Player.Coins);
            Assert.Contains("104", host.Player.AlreadyOwnedMonster);
            Assert.Equal(104, slots[2].ID);
            Assert.Equal(104, slots[14].ID);
            Assert.Null(MonsterDragItem.Instance);
            Assert.False(highlight.activeSelf);
        }
    }

    [Fact]
    public void BagMonsterDroppedOnOccupiedBagSlotSwapsWithIt()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject root;
            BagItem[] slots = BuildLab(host, out root);

            // Slots 0 and 1 start with 100 and 101 from the profile; the swap leaves the owned
            // list's order as it was.
            Drag(slots[0], slots[1]);

            Assert.Equal(101, slots[0].ID);
            Assert.Equal(100, slots[1].ID);
            Assert.Equal(new[] { "100", "101" }, host.Player.AlreadyOwnedMonster);
        }
    }

    [Fact]
    public void PurchaseIsRefusedWhenCoinsAreShortOrTheSlotIsOccupied()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject root;
            BagItem[] slots = BuildLab(host, out root);

            Drag(slots[15], slots[0]);
            Assert.Equal(500, host.Player.Coins);
            Assert.Equal(100, slots[0].ID);

            host.Player.Coins = 199;
            // Slot 2 is empty, so this refusal comes from the 199-coin balance falling short.
            Drag(slots[15], slots[2]);
            Assert.Equal(199, host.Player.Coins);
            Assert.True(slots[2].ID <= 0);

            Assert.Equal(new[] { "100", "101" }, host.Player.AlreadyOwnedMonster);
            Assert.Equal(105, slots[15].ID);
            Assert.Null(MonsterDragItem.Instance);
        }
    }

    [Fact]
    public void MergeSlotTakesMonsterOutOfOwnedAndTeamKeepsItOnNextOpenAndGivesItBack()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject root;
            BagItem[] slots = BuildLab(host, out root);

            // Slot 12 is the merge slot: 100 leaves the owned list, its team entry 10001
            // (character 100 in the NPC table) goes too, and its ID is saved in PlayerPrefs.
            Drag(slots[0], slots[12]);

            Assert.Equal(new[] { "101" }, host.Player.AlreadyOwnedMonster);
            Assert.DoesNotContain("10001", host.Player.BattleMonster);
            Assert.Equal(100f, PlayerPrefs.GetFloat("CurrentLeftComposeID", -1));

            // Closing and opening the screen again shows the owned bag and the saved merge slot.
            UnityEngine.Object.Destroy(root);
            slots = BuildLab(host, out root);
            Assert.Equal(101, slots[0].ID);
            Assert.True(slots[1].ID <= 0);
            Assert.Equal(100, slots[12].ID);

            Drag(slots[12], slots[5]);

            Assert.Equal(new[] { "100", "101" }, host.Player.AlreadyOwnedMonster);
            Assert.Equal(100, slots[5].ID);
            Assert.True(slots[12].ID <= 0);
            // Reading with a 0 fallback shows that the key now holds -1 rather than having been
            // deleted.
            Assert.Equal(-1f, PlayerPrefs.GetFloat("CurrentLeftComposeID", 0));
        }
    }

    [Fact]
    public void BagMonsterDroppedOnSellSlotIsSoldForItsSellingPrice()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject root;
            BagItem[] slots = BuildLab(host, out root);

            Drag(slots[0], slots[16]);

            // Selling adds 50 to the 500 start, and the monster leaves both the owned and team
            // lists.
            Assert.Equal(550, host.Player.Coins);
            Assert.Equal(new[] { "101" }, host.Player.AlreadyOwnedMonster);
            Assert.DoesNotContain("10001", host.Player.BattleMonster);
            Assert.True(slots[0].ID <= 0);
        }
    }

    /// <summary>
    /// The lab screen as its scene holds it: 17 slots with icon and rim, the drop highlight, the
    /// shop stocked with 104 and 105. Returns the slots by bagIndex.
    /// </summary>
    private static BagItem[] BuildLab(GameHost host, out GameObject root)
    {
        root = host.Make("MonsterLab");
        // Keeping root inactive until all children exist delays Unity's Awake and OnEnable on the
        // new components, so they find the full hierarchy.
        root.SetActive(false);
        root.AddComponent<MonsterLabView>();
        BagItem[] slots = new BagItem[17];
        for (int i = 0; i < slots.Length; i++)
        {
            GameObject slot = host.Make("BagItem" + i, root.transform);
            host.Make("MonsterIcon", slot.transform).AddComponent<Image>();
            host.Make("QualityRim", slot.transform).AddComponent<Image>();
            slots[i] = slot.AddComponent<BagItem>();
            slots[i].bagIndex = i;
        }
        GameObject pool = host.Make("DragBagItemPool", root.transform);
        pool.AddComponent<DragBagItemPool>();
        // The highlight must stay the pool's first child, as the first test finds it with
        // GetChild(0).
        host.Make("Highlight", pool.transform).SetActive(false);
        root.SetActive(true);
        slots[14].ID = 104;
        slots[15].ID = 105;
        return slots;
    }

    private static void Drag(BagItem from, BagItem to)
    {
        // Entering from starts the drag, entering to marks the drop target, and releasing the drag
        // item drops it there.
        from.OnPointerEnter(new PointerEventData());
        to.OnPointerEnter(new PointerEventData());
        MonsterDragItem.Instance.OnPointerUp(new PointerEventData());
    }
}
