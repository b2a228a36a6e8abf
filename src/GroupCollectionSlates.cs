/*
 * Builds and refreshes a scrolling list of collection slates, one row per group collection, each
 * with five item icons, a gift slot, a title and trophy marks. SetSlates rebuilds the rows from
 * the first child, which serves as the template, and OrderChildren stacks them and sizes the
 * container. Each time the object is enabled, LoadCollections fills counts, tints and trophies
 * from saved ES2 keys. Rows are matched to collections only by child index, so child i - 1 must
 * hold the collection whose enum value is i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GroupCollectionSlates : MonoBehaviour
{
    public Transform ItemPool;

    /// <summary>
    /// Offsets used by OrderChildren: row i sits at x = StartDistanceX and y = -(SpaceBetweenY * i)
    /// - StartDistanceY.
    /// </summary>
    public float StartDistanceX = 10;
    public float StartDistanceY = 10;
    public float SpaceBetweenY = 10;

    /// <summary>
    /// Tint given to item icons whose claw machine collection is still locked.
    /// </summary>
    public Color UnavailableColor;

    /// <summary>
    /// The template row is set up before any clone is made, so every clone inherits its gift slot
    /// setup.
    /// </summary>
    public void SetSlates()
    {
        // Walks backwards and stops at index 1 so the template child 0 survives, and removing a
        // child never shifts the indices still to be visited.
        for (int i = transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        // Fills the template's five item icons; for i = 3 the path is
        // SPRITES/ITEMS/johnted/johnted3.
        for (int i = 1; i < 6; i++)
        {
            transform.GetChild(0).GetChild(0).GetChild(i - 1).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("SPRITES/ITEMS/" + GroupCollectionScript.GroupCollections.johnted.ToString() + "/" + GroupCollectionScript.GroupCollections.johnted.ToString() + i);
        }
        transform.GetChild(0).gameObject.name = GroupCollectionScript.GroupCollections.johnted.ToString();

        // The sixth slot (index 5) becomes a gift box with a transparent background, and its two
        // extra children are hidden.
        transform.GetChild(0).GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("SPRITES/buymenu/giftbox");
        transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = Color.clear;
        transform.GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(false);

        // Runs i from 1 to enum count - 2 and builds each clone for enum value i + 1, so with N
        // enum values the clones cover values 2 to N - 1 and sit after the template.
        for (int i = 1; i < System.Enum.GetValues(typeof(GroupCollectionScript.GroupCollections)).Length - 1; i++)
        {
            CreateNewSlates(i);
        }

        OrderChildren();
    }

    /// <summary>
    /// Clones the template under this transform and relabels it for enum value i + 1; the clone's
    /// root matches the template, so the icon path needs one GetChild fewer than in SetSlates.
    /// </summary>
    void CreateNewSlates(int i)
    {
        GameObject newslate = Instantiate(transform.GetChild(0).gameObject, transform);

        for (int j = 1; j < 6; j++)
        {
            newslate.transform.GetChild(0).GetChild(j - 1).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("SPRITES/ITEMS/" + ((GroupCollectionScript.GroupCollections)(i + 1)).ToString() + "/" + ((GroupCollectionScript.GroupCollections)(i + 1)).ToString() + j);
        }

        // Collections not listed in the switch keep the empty string as their title.
        string name = string.Empty;
        switch ((GroupCollectionScript.GroupCollections)(i + 1))
        {
            case GroupCollectionScript.GroupCollections.smallted:
                name = "Little Ted";
                break;
            case GroupCollectionScript.GroupCollections.costume:
                name = "Costume";
                break;
            case GroupCollectionScript.GroupCollections.star:
                name = "Space";
                break;
            case GroupCollectionScript.GroupCollections.chef:
                name = "Chef";
                break;
            case GroupCollectionScript.GroupCollections.safari:
                name = "Safari";
                break;
            case GroupCollectionScript.GroupCollections.girl:
                name = "Girl";
                break;
            case GroupCollectionScript.GroupCollections.car:
                name = "Car";
                break;
            case GroupCollectionScript.GroupCollections.bigted:
                name = "Snuggle Ted";
                break;
            case GroupCollectionScript.GroupCollections.baby:
                name = "Baby Doll";
                break;
            case GroupCollectionScript.GroupCollections.pajama:
                name = "Pajama Ted";
                break;
            case GroupCollectionScript.GroupCollections.royal:
                name = "Royal Ted";
                break;
            case GroupCollectionScript.GroupCollections.duck:
                name = "Duckie";
                break;
            case GroupCollectionScript.GroupCollections.bunny:
                name = "Bunny";
                break;
            case GroupCollectionScript.GroupCollections.tropical:
                name = "Tropical";
                break;
            case GroupCollectionScript.GroupCollections.ocean:
                name = "Ocean";
                break;
            case GroupCollectionScript.GroupCollections.sea:
                name = "Sea";
                break;
            case GroupCollectionScript.GroupCollections.puppy:
                name = "Puppy";
                break;
            case GroupCollectionScript.GroupCollections.lap:
                name = "Lap Dog";
                break;
            case GroupCollectionScript.GroupCollections.sporty:
                name = "Sporty";
                break;
            case GroupCollectionScript.GroupCollections.dog:
                name = "Dog";
                break;
            default:
                break;
        }

        newslate.transform.Find("titletext").GetComponent<Text>().text = name;
        // The object name is only a label; LoadCollections finds rows by index, not by name.
        newslate.name = ((GroupCollectionScript.GroupCollections)(i + 1)).ToString();
    }

    /// <summary>
    /// Example with all three offsets at 10: rows 0, 1 and 2 land at y = -10, -20 and -30, and the
    /// container height becomes 30 + 500 = 530 while its width stays unchanged.
    /// </summary>
    public void OrderChildren()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = new Vector3(StartDistanceX, -SpaceBetweenY * i - StartDistanceY, 0);
        }

        // Reads the last child, so at least one child must exist.
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(transform.GetChild(transform.childCount - 1).localPosition.y) + 500);
    }

    /// <summary>
    /// Resets the local y to 0 on every enable, then starts the refresh.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        StartCoroutine(LoadCollections());
    }

    /// <summary>
    /// Refreshes every row from saved data, one collection per outer pass, starting at enum value 1
    /// and writing to child i - 1.
    /// </summary>
    public IEnumerator LoadCollections()
    {
        // A missing Locked key leaves the machine unavailable; only a saved false makes it
        // available.
        bool SeaworldAvailable = false;
        if (ES2.Exists(GAMEMANAGER.ClawMachines.Seaworld + "Locked"))
        {
            SeaworldAvailable = !ES2.Load<bool>(GAMEMANAGER.ClawMachines.Seaworld + "Locked");
        }

        bool PupsAvailable = false;
        if (ES2.Exists(GAMEMANAGER.ClawMachines.Pups + "Locked"))
        {
            PupsAvailable = !ES2.Load<bool>(GAMEMANAGER.ClawMachines.Pups + "Locked");
        }

        for (int i = 1; i < System.Enum.GetValues(typeof(GroupCollectionScript.GroupCollections)).Length; i++)
        {
            bool itemavailable = true;
            // Funland is the fallback when the pool has no item named like chef1, so such
            // collections are never greyed out.
            ItemScript.Collections collection = ItemScript.Collections.Funland;

            if (ItemPool.Find(((GroupCollectionScript.GroupCollections)i).ToString() + 1))
            {
                collection = ItemPool.Find(((GroupCollectionScript.GroupCollections)i).ToString() + 1).GetComponent<ItemScript>().Collection;
            }
            
            if (collection == ItemScript.Collections.Seaworld)
            {
                if (!SeaworldAvailable)
                {
                    itemavailable = false;
                }
            }
            else if (collection == ItemScript.Collections.Pups)
            {
                if (!PupsAvailable)
                {
                    itemavailable = false;
                }
            }

            for (int j = 1; j < 6; j++)
            {
                // Reads the per-item counter kept under keys like chef3Amount; a missing key
                // counts as zero.
                int amount = GetAmountCollected(((GroupCollectionScript.GroupCollections)i).ToString() + j);
                Text amounttext = transform.GetChild(i - 1).GetChild(0).GetChild(j - 1).GetChild(2).GetChild(0).GetComponent<Text>();

                if (itemavailable)
                {
                    transform.GetChild(i - 1).GetChild(0).GetChild(j - 1).GetChild(0).GetComponent<Image>().color = Color.white;
                }
                else
                {
                    transform.GetChild(i - 1).GetChild(0).GetChild(j - 1).GetChild(0).GetComponent<Image>().color = UnavailableColor;
                }

                // The count badge, which is the parent of the text, shows only for counts above
                // zero.
                if (amount > 0)
                {
                    amounttext.text = amount.ToString();
                    amounttext.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    amounttext.transform.parent.gameObject.SetActive(false);
                }

                // The first three collections fill within one frame. From the fourth on, each item
                // and each finished row waits a fixed update, which spreads the work out.
                if (i > 3)
                {
                    yield return new WaitForFixedUpdate();
                }
            }

            // The Completed value is the trophy count, and that many trophy images under titletext
            // are lit white; for example, 2 lights children 0 and 1.
            if (ES2.Exists(((GroupCollectionScript.GroupCollections)i).ToString() + "Completed"))
            {
                for (int j = 0; j < ES2.Load<int>(((GroupCollectionScript.GroupCollections)i).ToString() + "Completed"); j++)
                {
                    transform.GetChild(i - 1).Find("titletext").GetChild(j).GetComponent<Image>().color = Color.white;
                }
            }
            transform.GetChild(i - 1).GetComponent<GroupCollectionSlate>().CheckIfPresentAvailable();
            if (i > 3)
            {
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Because the coroutine stops here, a refresh cut short by disabling starts over from scratch
    /// on the next OnEnable.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Same counter lookup as in GroupCollectionsScript; both read the item name plus Amount.
    /// </summary>
    int GetAmountCollected(string itemname)
    {
        if (ES2.Exists(itemname + "Amount"))
        {
            return ES2.Load<int>(itemname + "Amount");
        }
        return 0;
    }
}
