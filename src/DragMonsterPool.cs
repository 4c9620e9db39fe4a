using UnityEngine;
using ZendaRa.StrategyGameKit;

/// <summary>
/// Pool of the MonsterDragItem objects used while dragging monsters in the monster lab.
/// </summary>
public static class DragMonsterPool
{
    const string DragItemPath = "Prefab/UI/MonsterDragItem";

    /// <summary>
    /// Takes a drag item from the pool holding monster id, picked up from slot bagIndex.
    /// </summary>
    public static MonsterDragItem GetADragItem(int id, int bagIndex)
    {
        GameObject go = ResourceManager.Instance.GetObjectFromPool(DragItemPath, true, 1, typeof(MonsterDragItem), true);
        MonsterDragItem item = go.GetComponent<MonsterDragItem>();
        item.ID = id;
        item.positionInBag = bagIndex;
        return item;
    }

    /// <summary>
    /// Puts a drag item back into the pool, deactivated.
    /// </summary>
    public static void ReturnDragItem(MonsterDragItem item)
    {
        ResourceManager.Instance.ReturnObjectToPool(item.gameObject, true);
    }
}
