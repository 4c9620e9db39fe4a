// The Unity host's part, and no more: it points the save folder at a folder of its own, starts
// Test as Unity starts it, runs frames until the framework has loaded, then holds the monster lab
// screen as its scene would and passes it the pointer events typed on standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;

public static class Program
{
    public static int Main()
    {
        // Set before anything else is created, so every object made afterwards sees this path.
        Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "SaveData");
        new GameObject("Test").AddComponent<Test>();
        bool loaded = false;
        // The handler keeps only the latest result: LOAD_SUCCESS sets loaded to true, and any
        // later event of another type, such as NETWORK_TIMEOUT, sets it back to false.
        UnityEngine.Object.FindObjectOfType<ZendaRaFramework>().loadEvent += type => loaded = type == LoadEvenetType.LOAD_SUCCESS;
        // Runs at most 10 frames and stops after the first frame that leaves loaded true; if none
        // does, Main returns 1.
        for (int frame = 0; frame < 10 && !loaded; frame++)
        {
            PlayerLoop.RunFrame();
        }
        if (!loaded)
        {
            Console.Error.WriteLine("The game did not load.");
            return 1;
        }
        PrintPlayer();

        // Indexes 0 to 11 are the bag slots and 12 and 13 the merge slots, as MonsterLabView reads
        // them; 14 and 15 get the shop monsters in BuildLabScreen.
        BagItem[] slots = new BagItem[17];
        Text adsText;
        Button adsButton;
        BuildLabScreen(slots, out adsText, out adsButton);
        PlayerLoop.RunFrame();
        Console.WriteLine("Monster lab: enter N (pointer enters slot N), up (pointer released), ads (watch ads).");
        PrintLab(slots, adsText);

        string line;
        BagItem hovered = null;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int index;
            // Any index outside 0 to 16, or a word that does not parse, falls through to the
            // unknown input branch.
            if (words.Length == 2 && words[0] == "enter" && int.TryParse(words[1], out index) && index >= 0 && index < slots.Length)
            {
                // The previous slot gets its exit before the new one gets its enter, so only one
                // slot counts as hovered; entering the same slot again gives it an exit and then
                // an enter.
                if (hovered != null)
                {
                    hovered.OnPointerExit(new PointerEventData());
                }
                hovered = slots[index];
                hovered.OnPointerEnter(new PointerEventData());
            }
            else if (words.Length == 1 && words[0] == "up")
            {
                // With no drag in progress, up changes nothing but still runs a frame and prints
                // the lab.
                if (MonsterDragItem.Instance != null)
                {
                    MonsterDragItem.Instance.OnPointerUp(new PointerEventData());
                }
            }
            else if (words.Length == 1 && words[0] == "ads")
            {
                adsButton.onClick.Invoke();
            }
            else
            {
                Console.WriteLine("Unknown input: " + line);
                // Unknown input skips both the frame and the print.
                continue;
            }
            PlayerLoop.RunFrame();
            PrintLab(slots, adsText);
        }
        return 0;
    }

    /// <summary>
    /// The screen as the scene holds it: MonsterLabView with 17 slots (each with MonsterIcon and
    /// QualityRim), two monsters in the shop, the drop highlight and the ads display.
    /// </summary>
    private static void BuildLabScreen(BagItem[] slots, out Text adsText, out Button adsButton)
    {
        GameObject screen = new GameObject("MonsterLab");
        // Kept inactive while being built, so MonsterLabView's Awake and OnEnable run only at
        // SetActive(true), after all 17 slots exist; OnEnable then collects them and fills their
        // IDs.
        screen.SetActive(false);
        screen.AddComponent<MonsterLabView>();
        for (int i = 0; i < slots.Length; i++)
        {
            GameObject slot = new GameObject("BagItem" + i);
            slot.transform.parent = screen.transform;
            new GameObject("MonsterIcon").transform.parent = slot.transform;
            new GameObject("QualityRim").transform.parent = slot.transform;
            slot.transform.Find("MonsterIcon").gameObject.AddComponent<Image>();
            slot.transform.Find("QualityRim").gameObject.AddComponent<Image>();
            slots[i] = slot.AddComponent<BagItem>();
            // CollectBagItems stores each slot at its bagIndex, so slot i is found as
            // GetBagItem(i).
            slots[i].bagIndex = i;
        }
        GameObject highlight = new GameObject("DragBagItemPool");
        highlight.transform.parent = screen.transform;
        highlight.AddComponent<DragBagItemPool>();
        new GameObject("Highlight").transform.parent = highlight.transform;
        // Starts hidden; LightUp and LightOff of DragBagItemPool switch its children on and off.
        highlight.transform.GetChild(0).gameObject.SetActive(false);

        GameObject ads = new GameObject("AdsDisplay");
        ads.transform.parent = screen.transform;
        AdsDisplay adsDisplay = ads.AddComponent<AdsDisplay>();
        adsDisplay.coinText = adsText = ads.AddComponent<Text>();
        adsDisplay.watchAdsBtn = adsButton = ads.AddComponent<Button>();

        screen.SetActive(true);
        // Set after activation, since OnEnable only fills slots 0 to 13 and so leaves these IDs as
        // set here.
        slots[14].ID = 104;
        slots[15].ID = 105;
    }

    private static void PrintPlayer()
    {
        Profile player = GameData.Instance.profileList[0];
        Console.WriteLine("coins " + player.Coins + ", ad credits " + player.Ads
            + ", owned [" + string.Join(",", player.AlreadyOwnedMonster) + "], battle team [" + string.Join(",", player.BattleMonster) + "]");
    }

    private static void PrintLab(BagItem[] slots, Text adsText)
    {
        PrintPlayer();
        // Each slot prints as index:ID, for example 14:104 for the first shop monster.
        Console.WriteLine("ads display " + adsText.text + ", slots " + string.Join(" ", slots.Select(slot => slot.bagIndex + ":" + slot.ID)));
    }
}
