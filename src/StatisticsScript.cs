/*
 * Keeps game counters (total catches, per-item catches, claw grabs, eggs, completed collections,
 * trophies) in ES2 keys; each reads 0 when ES2.Exists finds no key and rises by one per Add call.
 * Awake counts how many items in the Funland and Minibear slate trees have at least one catch, and
 * AddAmountOfCatches keeps those counts current for the collected/total banner in ShowCollected.
 * CheckMinibearCompletion scans the minibear keys across physics steps and passes a complete set
 * to AchievementsScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StatisticsScript : MonoBehaviour
{
    public Text TotalAmountCatchedText;
    public Text LevelAmountText;
    public Text HeartAmountNeededText;
    public Text TotalHeartCollectedText;
    public Text TotalAmountOfClawGrabsText;

    private HeartScript HeartScript;

    public Transform FunlandCollectionSlates;
    public Transform MinibearCollectionSlates;

    private int FunlandAmountCollected;
    private int FunlandAmountTotal;
    private int MinibearAmountCollected;
    private int MinibearAmountTotal;

    public RectTransform CollectionCompletedText;

    private AchievementsScript AchievementsScript;

    // Use this for initialization
    private void Awake()
    {
        HeartScript = GetComponent<HeartScript>();
        AchievementsScript = GetComponent<AchievementsScript>();
        FunlandAmountCollected = 0;
        FunlandAmountTotal = 0;
        // Each grandchild of a slate root counts as one item whose GameObject name is its
        // catch-key prefix; all of them add to the total, caught ones to the collected count.
        for (var i = 0; i < FunlandCollectionSlates.childCount; i++)
            for (var k = 0; k < FunlandCollectionSlates.GetChild(i).childCount; k++)
            {
                FunlandAmountTotal++;
                if (GetAmountOfCatches(FunlandCollectionSlates.GetChild(i).GetChild(k).gameObject.name) > 0)
                    FunlandAmountCollected++;
            }

        MinibearAmountCollected = 0;
        MinibearAmountTotal = 0;
        for (var i = 0; i < MinibearCollectionSlates.childCount; i++)
            for (var k = 0; k < MinibearCollectionSlates.GetChild(i).childCount; k++)
            {
                MinibearAmountTotal++;
                if (GetAmountOfCatches(MinibearCollectionSlates.GetChild(i).GetChild(k).gameObject.name) > 0)
                    MinibearAmountCollected++;
            }
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    public int GetTotalAmountOfCatches()
    {
        if (ES2.Exists("TotalAmountOfCatches"))
            return ES2.Load<int>("TotalAmountOfCatches");
        return 0;
    }

    public void AddTotalAmountOfCatches()
    {
        ES2.Save(GetTotalAmountOfCatches() + 1, "TotalAmountOfCatches");
        // Each catch also calls GAMEMANAGER.TriggerRateCounter on this object.
        GetComponent<GAMEMANAGER>().TriggerRateCounter();
    }

    private void SetTotalAmountCatchedText()
    {
        TotalAmountCatchedText.text = GetTotalAmountOfCatches().ToString();
    }

    public int GetAmountOfCatches(string name)
    {
        // Per-item counts are kept under the item name followed by "AmountOfCatches".
        if (ES2.Exists(name + "AmountOfCatches"))
            return ES2.Load<int>(name + "AmountOfCatches");
        return 0;
    }

    public void AddAmountOfCatches(string name, ItemScript.Collections collection)
    {
        // A first catch raises the collected count of its collection shown by ShowCollected.
        int amount = GetAmountOfCatches(name);
        if (amount == 0)
        {
            if (collection == ItemScript.Collections.Funland)
                FunlandAmountCollected++;
            else if (collection == ItemScript.Collections.Minibears)
                MinibearAmountCollected++;
        }

        ES2.Save(amount + 1, name + "AmountOfCatches");
        // So one catch raises both the item's own key and the total key.
        AddTotalAmountOfCatches();
    }

    public void CheckMinibearCompletion()
    {
        StartCoroutine(CheckingMinibearCompletion());
    }

    private IEnumerator CheckingMinibearCompletion()
    {
        var complete = true;
        // Checks minibear1 through minibear35, one per fixed update, and stops at the first with
        // no catch, so the achievement is called only when all 35 are caught.
        for (var i = 1; i < 36; i++)
        {
            if (GetAmountOfCatches("minibear" + i) == 0)
            {
                complete = false;
                break;
            }

            yield return new WaitForFixedUpdate();
        }

        if (complete)
            AchievementsScript.CompletedMinibearCollection();
    }

    public void ShowCollected(ItemScript.Collections collection)
    {
        var total = 0;
        var collected = 0;
        if (collection == ItemScript.Collections.Funland)
        {
            collected = FunlandAmountCollected;
            total = FunlandAmountTotal;
        }
        else if (collection == ItemScript.Collections.Minibears)
        {
            collected = MinibearAmountCollected;
            total = MinibearAmountTotal;
        }

        StartCoroutine(ShowingCollected(collected, total));
    }

    private IEnumerator ShowingCollected(int collected, int total)
    {
        CollectionCompletedText.transform.GetChild(0).GetComponent<Text>().text = collected + "/" + total;
        // From an offset of 0, offsetMin.x moves 6 per physics step to -310 (52 steps), holds,
        // then returns to 0 at 3 per step (104 steps).
        var lengthofmessage = -310f;
        while (true)
        {
            CollectionCompletedText.offsetMin = new Vector2(
                Mathf.MoveTowards(CollectionCompletedText.offsetMin.x, lengthofmessage, 6),
                CollectionCompletedText.offsetMin.y);
            if (CollectionCompletedText.offsetMin.x == lengthofmessage)
                break;
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(3 * Time.timeScale);

        while (true)
        {
            CollectionCompletedText.offsetMin = new Vector2(
                Mathf.MoveTowards(CollectionCompletedText.offsetMin.x, 0, 3),
                CollectionCompletedText.offsetMin.y);
            if (CollectionCompletedText.offsetMin.x == 0)
                break;
            yield return new WaitForFixedUpdate();
        }
    }

    public int GetAmountOfClawGrabs()
    {
        if (ES2.Exists("AmountOfClawGrabs"))
            return ES2.Load<int>("AmountOfClawGrabs");
        return 0;
    }

    public void AddAmountOfClawGrabs()
    {
        ES2.Save(GetAmountOfClawGrabs() + 1, "AmountOfClawGrabs");
    }

    public int GetAmountOfEggs()
    {
        if (ES2.Exists("AmountOfEggs"))
            return ES2.Load<int>("AmountOfEggs");
        return 0;
    }

    public void AddAmountOfEggs()
    {
        ES2.Save(GetAmountOfEggs() + 1, "AmountOfEggs");
    }

    public int GetAmountOfCollectionsCompleted()
    {
        if (ES2.Exists("AmountOfCollectionsCompleted"))
            return ES2.Load<int>("AmountOfCollectionsCompleted");
        return 0;
    }

    public void AddAmountOfCollectionsCompleted()
    {
        ES2.Save(GetAmountOfCollectionsCompleted() + 1, "AmountOfCollectionsCompleted");
    }

    public int GetAmountOfTrophiesCollected()
    {
        if (ES2.Exists("AmountOfTrophiesCollected"))
            return ES2.Load<int>("AmountOfTrophiesCollected");
        return 0;
    }

    public void AddAmountOfTrophiesCollected()
    {
        ES2.Save(GetAmountOfTrophiesCollected() + 1, "AmountOfTrophiesCollected");
    }
}
