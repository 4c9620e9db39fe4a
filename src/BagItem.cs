/*
 * Acts as one slot of a monster bag screen, where bagIndex picks its role: 0 to 11 are bag slots,
 * 12 and 13 are the left and right compose slots, 14 and 15 are the slots described as shop slots,
 * and 16 and up is a selling slot. Hovering a filled slot hands its monster to a pooled
 * MonsterDragItem. DropDetective then moves, swaps, buys or sells that monster, based on the
 * source slot in positionInBag and this target slot. Along the way it updates coins, the owned and
 * battle lists of profile 0, and the compose IDs kept in PlayerPrefs, and writing ID redraws the
 * slot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;

public class BagItem : MonoBehaviour ,IDropHandler, IPointerEnterHandler,IPointerExitHandler
{

    /// <summary>
    /// Holds the slot the pointer entered most recently; OnPointerEnter sets it and nothing here
    /// clears it.
    /// </summary>
    public static BagItem Instance;
    bool isMonsterIn;


    /// <summary>
    /// Serialized so a slot can start filled from the Inspector; a value set that way skips the ID
    /// setter, so the icon is not redrawn until ID is written.
    /// </summary>
    [SerializeField]
    int id;

    /// <summary>
    /// DropDetective compares this with MonsterDragItem.Instance.positionInBag, which it sets to
    /// bagIndex after a move, so both use the same slot numbering.
    /// </summary>
    public int bagIndex;

    public int ID
    {
        get {
            return id;
        }
        set {
            id = value;
            // Side effects depend on the slot. Slots 16 and up only store the value. Slots 14 and
            // 15 redraw only for a positive id, so clearing them keeps the old picture. Slots 12
            // and 13 record a positive id under their PlayerPrefs key as a float, redraw, then ask
            // MonsterLabView to recompute. Bag slots always redraw, and a value of 0 or less hides
            // the icon.
            if (bagIndex <16)
            {
                if (bagIndex == 14 || bagIndex == 15)
                {
                    if (id > 0)
                    {
                        ChangePic(id);
                    }

                }
                else if (bagIndex > 11 && bagIndex < 14)
                {
                    if (bagIndex == 12)
                    {
                        if (id > 0)
                        {
                            PlayerPrefs.SetFloat("CurrentLeftComposeID", id);
                        }
                        else
                        {

                        }
                    }
                    else
                    {
                        if (id > 0)
                        {
                            PlayerPrefs.SetFloat("CurrentRightComposeID", id);
                        }
                        else
                        {

                        }
                    }
                    ChangePic(id);
                    MonsterLabView.Instance.ShowPossibleMonster();
                }
                else
                {
                    ChangePic(id);
                }
            }
        }
    }

    /// <summary>
    /// Only logs; the actual move is done in DropDetective, which reads the drag item rather than
    /// the event data.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        Debugx.Log("OnDrop");
        
    }

    /// <summary>
    /// Applies a drop of MonsterDragItem.Instance onto this slot, and does nothing when no drag is
    /// active. Bag, compose and selling targets each handle bag, compose and other sources
    /// separately. A target of 14 or 15 matches no branch, so dropping there changes nothing. A
    /// filled target swaps IDs with the drag item through a temp; an empty one takes the monster,
    /// and positionInBag is set to this slot.
    /// </summary>
    public void DropDetective()
    {
        if (MonsterDragItem.Instance == null)
        {
            return;
        }
        if (bagIndex<12)
        {
            if (MonsterDragItem.Instance.positionInBag<12)
            {
                if (ID > 0)
                {
                    int temp = MonsterDragItem.Instance.ID;

                    MonsterDragItem.Instance.ID = ID;
                    //其实ID是通过影响怪物精灵材质，从而更新UI，做到交换的。
                    ID = temp;

                }
                else
                {
                    ID = MonsterDragItem.Instance.ID;
                    MonsterDragItem.Instance.positionInBag = bagIndex;
                }
            }
            else if (MonsterDragItem.Instance.positionInBag < 14)
            {
                // Leaving a compose slot resets that slot's PlayerPrefs ID to -1 and puts the
                // monster back into the owned list.
                if (MonsterDragItem.Instance.positionInBag==12)
                {
                    PlayerPrefs.SetFloat("CurrentLeftComposeID", -1);
                }
                else
                {
                    PlayerPrefs.SetFloat("CurrentRightComposeID", -1);
                }
                GameData.Instance.profileList[0].AlreadyOwnedMonster=GameData.Instance.profileList[0].AlreadyOwnedMonster.Add(MonsterDragItem.Instance.ID.ToString());
                // The monster displaced from this bag slot goes the other way: it leaves the owned
                // list and, if present, its battle entry, which is the ID with "01" appended, e.g.
                // 105 becomes "10501".
                if (ID>0)
                {
                    GameData.Instance.profileList[0].AlreadyOwnedMonster = GameData.Instance.profileList[0].AlreadyOwnedMonster.Remove(ID.ToString());
                    if(GameData.Instance.profileList[0].BattleMonster.Contains(ID.ToString() + "01"))
                    {
                        GameData.Instance.profileList[0].BattleMonster = GameData.Instance.profileList[0].BattleMonster.Remove(ID.ToString() + "01");
                    }
                    int temp = MonsterDragItem.Instance.ID;

                    MonsterDragItem.Instance.ID = ID;
                    //其实ID是通过影响怪物精灵材质，从而更新UI，做到交换的。
                    ID = temp;


                }
                else
                {
                    ID = MonsterDragItem.Instance.ID;
                    MonsterDragItem.Instance.positionInBag = bagIndex;
                }
            }
            else
            {

                // A source of 14 or more cannot replace a filled slot. Into an empty slot it is
                // bought first, and a failed purchase leaves everything unchanged.
                if (ID > 0)
                {
                    return;
                }
                else
                {
                    if (BuyMonster(MonsterDragItem.Instance.ID))
                    {
                        GameData.Instance.profileList[0].AlreadyOwnedMonster = GameData.Instance.profileList[0].AlreadyOwnedMonster.Add(MonsterDragItem.Instance.ID.ToString());
                        ID = MonsterDragItem.Instance.ID;
                        MonsterDragItem.Instance.positionInBag = bagIndex;
                    }
                    else
                    {
                        return;
                    }

                }
            }
        }
        else if (bagIndex < 14)
        {
            // Moving from the bag into compose removes the monster from the owned and battle
            // lists; a monster already in this compose slot is returned to the owned list and
            // swapped out.
            if (MonsterDragItem.Instance.positionInBag < 12)
            {
                    GameData.Instance.profileList[0].AlreadyOwnedMonster = GameData.Instance.profileList[0].AlreadyOwnedMonster.Remove(MonsterDragItem.Instance.ID.ToString());
                    if (GameData.Instance.profileList[0].BattleMonster.Contains(MonsterDragItem.Instance.ID.ToString()+"01"))
                    {
                        GameData.Instance.profileList[0].BattleMonster=GameData.Instance.profileList[0].BattleMonster.Remove(MonsterDragItem.Instance.ID.ToString() + "01");
                    }
                if (ID > 0)
                {
                    GameData.Instance.profileList[0].AlreadyOwnedMonster = GameData.Instance.profileList[0].AlreadyOwnedMonster.Add(ID.ToString());
                    int temp = MonsterDragItem.Instance.ID;

                    MonsterDragItem.Instance.ID = ID;
                    //其实ID是通过影响怪物精灵材质，从而更新UI，做到交换的。
                    ID = temp;


                }
                else
                {
                    ID = MonsterDragItem.Instance.ID;
                    MonsterDragItem.Instance.positionInBag = bagIndex;
                }
            }
            else if (MonsterDragItem.Instance.positionInBag<14)
            {
                // Between the two compose slots, only the source slot's key is reset and the owned
                // list is left as it is.
                if (MonsterDragItem.Instance.positionInBag==12)
                {
                    PlayerPrefs.SetFloat("CurrentLeftComposeID", -1);
                }
                else
                {
                    PlayerPrefs.SetFloat("CurrentRightComposeID", -1);
                }
                if (ID > 0)
                {


                    int temp = MonsterDragItem.Instance.ID;

                    MonsterDragItem.Instance.ID = ID;
                    //其实ID是通过影响怪物精灵材质，从而更新UI，做到交换的。
                    ID = temp;


                }
                else
                {
                    ID = MonsterDragItem.Instance.ID;
                    MonsterDragItem.Instance.positionInBag = bagIndex;
                }
            }
            else
            {

                if (ID > 0)
                {
                    return;
                }
                else
                {
                    // Buying straight into a compose slot charges coins but, unlike the bag
                    // branch, does not add the monster to the owned list.
                    if (BuyMonster(MonsterDragItem.Instance.ID))
                    {
                        ID = MonsterDragItem.Instance.ID;
                        MonsterDragItem.Instance.positionInBag = bagIndex;
                    }
                    else
                    {
                        return;
                    }

                }
            }

            }
        else if (bagIndex >= 16)
        {
            //出售栏
            if (MonsterDragItem.Instance.positionInBag < 12)
            {
                // A bag monster being sold leaves the owned and battle lists before its selling
                // price is credited; positionInBag then points at this slot.
                GameData.Instance.profileList[0].AlreadyOwnedMonster = GameData.Instance.profileList[0].AlreadyOwnedMonster.Remove(MonsterDragItem.Instance.ID.ToString());
                if (GameData.Instance.profileList[0].BattleMonster.Contains(MonsterDragItem.Instance.ID.ToString() + "01"))
                {
                    GameData.Instance.profileList[0].BattleMonster = GameData.Instance.profileList[0].BattleMonster.Remove(MonsterDragItem.Instance.ID.ToString() + "01");
                }
                SellMonster(MonsterDragItem.Instance.ID);

                MonsterDragItem.Instance.positionInBag = bagIndex;
            }
            else if (MonsterDragItem.Instance.positionInBag < 14)
            {
                // A compose monster is sold and its compose key reset to -1; moving into compose
                // had already taken it out of the owned list, so that list is left alone.
                SellMonster(MonsterDragItem.Instance.ID);
                if (MonsterDragItem.Instance.positionInBag == 12)
                {
                    PlayerPrefs.SetFloat("CurrentLeftComposeID", -1);
                }
                else
                {
                    PlayerPrefs.SetFloat("CurrentRightComposeID", -1);
                }
                MonsterDragItem.Instance.positionInBag = bagIndex;
            }
            else
            {
                // Monsters from slot 14 or above cannot be dropped onto the selling slot.
                return;
            }

        }


    }
    /// <summary>
    /// Charges the first value of global data entry "20" when coins cover it, and reports whether
    /// it did. With a price of 50 and 80 coins, 30 coins remain and true is returned; with 40 coins
    /// nothing changes and false is returned.
    /// </summary>
    public bool BuyMonster(int id)
    {
        bool result = false;
        if (GameData.Instance.globalDataDictionary["20"].value[0] <= GameData.Instance.profileList[0].Coins)
        {
            GameData.Instance.profileList[0].Coins -= (int)GameData.Instance.globalDataDictionary["20"].value[0];
            result = true;
        }
        else
        {
            Debugx.Log("充值");
        }
        return result;
    }

    void OnEnable()
    {

    }
    void OnDisable()
    {

    }

    /// <summary>
    /// Credits the SellingPrice of the monster's entry in monsterDataDictionary, looked up with the
    /// id as a string.
    /// </summary>
    public void SellMonster(int id)
    {
        int sellingPrice = GameData.Instance.monsterDataDictionary[id.ToString()].SellingPrice;//怪物售价；
        GameData.Instance.profileList[0].Coins += sellingPrice;
        
       
    }
    /// <summary>
    /// A positive id shows the icon and rim in opaque white, taking the icon sprite at index id
    /// minus 100 in UI collection 1 (105 gives index 5) and the rim sprite by quality from
    /// collection 4. Otherwise both images get an all-zero color and become fully transparent. The
    /// sprite lookups read the id field, which holds the value just passed in when called from the
    /// ID setter.
    /// </summary>
    public void ChangePic(int id_)
    {
        if (id_ > 0)
        {
            transform.Find("MonsterIcon").GetComponent<Image>().color = Vector4.one;
            transform.Find("QualityRim").GetComponent<Image>().color= Vector4.one;
            transform.Find("MonsterIcon").GetComponent<Image>().sprite = ZendaRaData.Instance.spriteCollectionConfig.uiSpriteCollectionList[1].spriteList[id - 100];
            transform.Find("MonsterIcon").GetComponent<Image>().SetNativeSize();
            transform.Find("QualityRim").GetComponent<Image>().sprite = ZendaRaData.Instance.spriteCollectionConfig.uiSpriteCollectionList[4].spriteList[GameData.Instance.monsterDataDictionary[id.ToString()].quality];//给边框加品质资源

        }
        else
        {
            transform.Find("MonsterIcon").GetComponent<Image>().color = Vector4.zero;
            transform.Find("QualityRim").GetComponent<Image>().color = Vector4.zero;
        }

    }

    /// <summary>
    /// Instance is set on every hover. A drag starts only when none is active, the slot holds a
    /// monster and it is not a selling slot. The pooled item is then placed over this slot, the lab
    /// shows the monster's info, and LightUp is called on DragBagItemPool.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        Instance = this;
        if (MonsterDragItem.Instance==null&&ID > 0 && bagIndex < 16)
        {

            MonsterDragItem dragItem = DragMonsterPool.GetADragItem(ID, bagIndex);

            if (dragItem!=null)
            {
                dragItem.transform.position = transform.position;
                MonsterLabView.Instance.UpdateMonsterInfo(id);
                MonsterDragItem.Instance = dragItem;
                DragBagItemPool.Instance.LightUp();
            }
            
            // The source slot is cleared once a drag item holds its monster, except shop slots,
            // which keep showing their stock.
            if (dragItem != null && !(bagIndex==14|| bagIndex == 15))
            {
                ID = -1;
            }

                }
        
           
    }


    /// <summary>
    /// Only resets isMonsterIn; any active drag item stays in place.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {

        isMonsterIn = false;
    }


    /// <summary>
    /// Returns the sprite of the Image on the object the event is dragging, or null when nothing is
    /// dragged or that object has no Image.
    /// </summary>
    Sprite GetDropSprite(PointerEventData data)
    {
        var originalObj = data.pointerDrag;
        if (originalObj == null)
            return null;

        var dragMe = originalObj.GetComponent<Image>();
        if (dragMe == null)
            return null;


        return dragMe.sprite;
    }
}
