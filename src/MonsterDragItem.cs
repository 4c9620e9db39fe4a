using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;

/// <summary>
/// The monster being dragged in the monster lab. Instance is the drag in progress, or null.
/// </summary>
public class MonsterDragItem : MonoBehaviour, IPointerUpHandler
{
    /// <summary>
    /// The drag in progress, or null when nothing is dragged.
    /// </summary>
    public static MonsterDragItem Instance;

    /// <summary>
    /// The slot the monster came from; BagItem.DropDetective moves it to the slot it lands in.
    /// </summary>
    public int positionInBag;

    int id;
    Image image;

    /// <summary>
    /// The dragged monster's id. Setting it shows that monster's icon, or hides the icon for ids of 0 or less.
    /// </summary>
    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
            ChangePic(id);
        }
    }

    /// <summary>
    /// Shows the icon on the item's own Image, adding one when the object has none.
    /// </summary>
    void Awake()
    {
        image = GetComponent<Image>();
        if (image == null)
        {
            image = gameObject.AddComponent<Image>();
        }
    }

    /// <summary>
    /// Drops the monster on the slot under the pointer, puts its ID back into the slot at
    /// positionInBag (which completes a swap or returns a monster whose drop did nothing),
    /// then ends the drag and returns this item to its pool.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (BagItem.Instance != null)
        {
            BagItem.Instance.DropDetective();
        }

        MonsterLabView.Instance.GetBagItem(positionInBag).ID = ID;

        Instance = null;
        DragBagItemPool.Instance.LightOff();
        DragMonsterPool.ReturnDragItem(this);
    }

    void ChangePic(int id_)
    {
        if (id_ > 0)
        {
            // Monster icons are collection 1, indexed by id minus 100, as in BagItem.ChangePic.
            image.color = Color.white;
            image.sprite = ZendaRaData.Instance.spriteCollectionConfig.uiSpriteCollectionList[1].spriteList[id_ - 100];
            image.SetNativeSize();
        }
        else
        {
            image.color = Color.clear;
        }
    }
}
