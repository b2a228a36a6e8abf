/*
 * Records caught items, awards collection trophies and shows a side panel with the five items of
 * each caught item's collection. CatchedItem saves the count, may raise the trophy count and
 * queues the item in CollectedList. Only one display chain runs at a time, guarded by
 * CheckIfCollected. The chain goes from SetPanelImages to ShowingPanel opening and then closing,
 * then to CheckIfItemsCollectedToShow for the next queued item, until the queue empties and the
 * flag is set again. All counts live in ES2 under keys built from item or collection names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GroupCollectionsScript : MonoBehaviour
{
    private RectTransform RectTransform;

    private GroupCollectionScript GroupCollectionScript;
    public TrophyNotificationScript TrophyNotificationScript;
    private AchievementsScript AchievementsScript;
    private StatisticsScript StatisticsScript;

    /// <summary>
    /// Queue of caught items waiting to be shown; the head is the one on display, and
    /// SetPanelImages removes and destroys it.
    /// </summary>
    private List<GameObject> CollectedList = new List<GameObject>();
    /// <summary>
    /// True when no display chain is running; CatchedItem clears it when starting one, and
    /// CheckIfItemsCollectedToShow sets it back when the queue runs dry.
    /// </summary>
    private bool CheckIfCollected = true;

    /// <summary>
    /// Width change per fixed update while the panel opens or closes, and the seconds waited after
    /// it finishes opening and after it finishes closing.
    /// </summary>
    public float PanelShowUpSpeed = 0.3f;
    public float PanelOpenTime = 3;

    /// <summary>
    /// Scale change per fixed update for the check mark pop, and the real-time delay before the pop
    /// starts.
    /// </summary>
    public float CheckMarkSpeed = 0.2f;
    public float CheckmarkWaitTime = 2;

    void Awake()
    {
        GroupCollectionScript = FindObjectOfType<GroupCollectionScript>();
        AchievementsScript = FindObjectOfType<AchievementsScript>();
        StatisticsScript = FindObjectOfType<StatisticsScript>();

        RectTransform = GetComponent<RectTransform>();
        // The panel starts collapsed at zero width.
        RectTransform.sizeDelta = new Vector2(0, RectTransform.sizeDelta.y);
    }

    /// <summary>
    /// The counter is raised before the completion test, so the new catch is included in it.
    /// </summary>
    public void CatchedItem(GameObject item)
    {
        SaveItemCollected(item);
        CollectedList.Add(item);

        ItemScript itemscript = item.GetComponent<ItemScript>();

        // Trophies stop at five per collection; at five the completion test is skipped.
        if (GetAmountOfTrophies(itemscript.GroupCollection) < 5)
        {
            bool collectionComplete = true;

            // A set counts as complete when each of the five items has been caught at least as
            // often as the caught item. Example: with counts 2, 2, 1, 2, 2, catching item 3 lifts
            // it to 2, every count is then at least 2, and the trophy count rises by one. Catching
            // item 1 instead makes it 3, and the other items fail the test.
            int amountcollected = GetAmountCollected(itemscript.GroupCollection.ToString() + (itemscript.GroupNumber + 1));
            for (int i = 1; i < 6; i++)
            {
                int amount = GetAmountCollected(itemscript.GroupCollection.ToString() + i);
                if (amount < amountcollected)
                {
                    collectionComplete = false;
                    break;
                }
            }

            if (collectionComplete)
            {
                // Stores the new trophy count, which is also the value GroupCollectionSlates reads
                // to light trophy marks.
                ES2.Save(GetAmountOfTrophies(itemscript.GroupCollection) + 1, itemscript.GroupCollection.ToString() + "Completed");

                StatisticsScript.AddAmountOfCollectionsCompleted();
                if (GetAmountOfTrophies(itemscript.GroupCollection) <= 5)
                {
                    StatisticsScript.AddAmountOfTrophiesCollected();
                }

                // Enabling the notification object is what shows it; the achievement totals are
                // recounted afterwards.
                TrophyNotificationScript.gameObject.SetActive(true);

                CheckIfAchieved();
            }
        }

        // Starts a display chain only when none is running; otherwise the item just waits in the
        // queue.
        if (CheckIfCollected)
        {
            CheckIfItemsCollectedToShow();
            CheckIfCollected = false;
        }
    }

    /// <summary>
    /// The counter key is the object name plus Amount, for example chef3Amount.
    /// </summary>
    void SaveItemCollected(GameObject item)
    {
        ES2.Save(GetAmountCollected(item.name) + 1, item.name + "Amount");
    }

    int GetAmountCollected(string itemname)
    {
        if (ES2.Exists(itemname + "Amount"))
        {
            return ES2.Load<int>(itemname + "Amount");
        }
        return 0;
    }

    /// <summary>
    /// Shows the five items of the caught item's collection; a first catch of this item gets an
    /// animated check mark, repeats and the other caught items get it at once.
    /// </summary>
    void SetPanelImages(GameObject item)
    {
        if (item != null)
        {
            // Opens the panel after a one-second delay; the icons below are set right away.
            StartCoroutine(ShowingPanel(true));

            List<GameObject> collectionlist = GroupCollectionScript.GetCollectionList(item.GetComponent<ItemScript>().GroupCollection);

            // Fills up to five slots; slots past the end of a shorter list keep their earlier
            // contents.
            for (int i = 0; i < 5; i++)
            {
                if (i < collectionlist.Count)
                {
                    int amount = GetAmountCollected(collectionlist[i].name);
                    transform.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>("SPRITES/ITEMS/" + collectionlist[i].GetComponent<ItemScript>().GroupCollection + "/" + collectionlist[i].name);

                    if (amount > 0)
                    {
                        if (amount > 1 || collectionlist[i].name != item.name)
                        {
                            transform.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(true);
                        }
                        else if (collectionlist[i].name == item.name)
                        {
                            // Hidden first so the animated pop from CheckMarking starts from
                            // nothing.
                            transform.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);
                            StartCoroutine(CheckMarking(i));
                        }
                    }
                    else
                    {
                        transform.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);
                    }
                }
            }

            // Dropping the head here lets the chain pick up the next item when the panel closes.
            CollectedList.Remove(item);
            Destroy(item);
        }
        else
        {
            // An item destroyed while queued (a refill) is skipped, so the chain goes on.
            CollectedList.Remove(item);
            CheckIfItemsCollectedToShow();
        }
    }

    void CheckIfItemsCollectedToShow()
    {
        if (CollectedList.Count > 0)
        {
            SetPanelImages(CollectedList[0]);
        }
        else
        {
            CheckIfCollected = true;
        }
    }

    /// <summary>
    /// Animates the panel width to 100 when opening or to 0 when closing, after one second of real
    /// time. It then holds for PanelOpenTime and either starts closing or moves on to the next
    /// queued item. With a speed of 0.3, the 100-unit change takes about 334 fixed updates.
    /// </summary>
    IEnumerator ShowingPanel(bool show)
    {
        yield return new WaitForSecondsRealtime(1);

        Vector2 GoTo;
        if (show)
        {
            GoTo = new Vector2(100, RectTransform.sizeDelta.y);
        }
        else
        {
            GoTo = new Vector2(0, RectTransform.sizeDelta.y);
        }

        // Exact equality ends the loop because MoveTowards lands exactly on the target once it is
        // within one step.
        while (true)
        {
            RectTransform.sizeDelta = Vector2.MoveTowards(RectTransform.sizeDelta, GoTo, PanelShowUpSpeed);

            if (RectTransform.sizeDelta == GoTo)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSecondsRealtime(PanelOpenTime);

        if (show)
        {
            StartCoroutine(ShowingPanel(false));
        }
        else
        {
            CheckIfItemsCollectedToShow();
        }
    }

    /// <summary>
    /// Pops the check mark from scale 0 up to 1.2 and back to 1. MoveTowards limits the change of
    /// the whole vector, so with CheckMarkSpeed 0.2 the first leg, about 2.08 long, takes 11 steps,
    /// and the second, about 0.35 long, takes 2.
    /// </summary>
    IEnumerator CheckMarking(int number)
    {
        yield return new WaitForSecondsRealtime(CheckmarkWaitTime);

        Transform checkmark = transform.GetChild(number).GetChild(0).GetChild(0);
        checkmark.gameObject.SetActive(true);
        checkmark.localScale = Vector3.zero;

        Vector3 GoTo = new Vector3(1.2f, 1.2f, 1.2f);

        while (true)
        {
            checkmark.localScale = Vector3.MoveTowards(checkmark.localScale, GoTo, CheckMarkSpeed);

            if (checkmark.localScale == GoTo)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }

        GoTo = new Vector3(1, 1, 1);

        while (true)
        {
            checkmark.localScale = Vector3.MoveTowards(checkmark.localScale, GoTo, CheckMarkSpeed);

            if (checkmark.localScale == GoTo)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Trophy count for a collection, or 0 when its Completed key is missing.
    /// </summary>
    int GetAmountOfTrophies(GroupCollectionScript.GroupCollections collection)
    {
        int amount = 0;

        if (ES2.Exists(collection.ToString() + "Completed"))
        {
            amount = ES2.Load<int>(collection.ToString() + "Completed");
        }

        return amount;
    }

    public void CheckIfAchieved()
    {
        StartCoroutine(CheckingIfAchieved());
    }

    /// <summary>
    /// Counts collections with at least one trophy and those with five or more, saves both totals,
    /// then asks AchievementsScript to check them. Each index from 0 up is cast to the collection
    /// enum, with one fixed update per index.
    /// </summary>
    IEnumerator CheckingIfAchieved()
    {
        int amountcollected = 0;
        int amountfullcollected = 0;

        for (int i = 0; i < System.Enum.GetValues(typeof(GroupCollectionScript.GroupCollections)).Length; i++)
        {
            int amount = GetAmountOfTrophies((GroupCollectionScript.GroupCollections)i);
            if (amount > 0)
            {
                amountcollected++;
                if (amount >= 5)
                {
                    amountfullcollected++;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        ES2.Save(amountcollected, "CollectionsAmount");
        ES2.Save(amountfullcollected, "FullCollectionsAmount");

        AchievementsScript.CheckCollections();
        AchievementsScript.CheckFullCollections();
    }

    /// <summary>
    /// Keeps child 0, clears the rest in reverse, and clones child 0 until there are five panels
    /// named Collectable.
    /// </summary>
    public void SetChildren()
    {
        for (int i = transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < 5; i++)
        {
            GameObject panel = transform.GetChild(0).gameObject;
            if (i != 0)
            {
                panel = Instantiate(transform.GetChild(0).gameObject, transform);
            }

            panel.name = "Collectable";
        }

        OrderChildren();
    }

    /// <summary>
    /// Stacks the children using the first child's size: with a 100 by 80 rect, every x is -50,
    /// child 0 sits at y = -40 and child 1 at -120.
    /// </summary>
    public void OrderChildren()
    {
        RectTransform childRectTransform = transform.GetChild(0).GetComponent<RectTransform>();

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = new Vector3(- (childRectTransform.rect.width / 2), -(childRectTransform.rect.height * i) - childRectTransform.rect.height / 2, 0);
        }
    }
}
