/*
 * Builds and fills a UI list of play statistics. SetStatsList rebuilds the rows from the names in
 * SetList by using the first child as a template and cloning it, and OrderChildren then stacks the
 * rows downward. LoadStats runs on each enable and writes row i's value into that row's first
 * child Text, so row order must match the switch cases.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticsList : MonoBehaviour
{
    public string[] statsname;

    private StatisticsScript StatisticsScript;
    private HeartScript HeartScript;

    public float WidthOffset = 50f;
    public float HeightOffset = 50f;
    public float HeightBetween = 10f;

    // Use this for initialization
    private void Awake()
    {
        StatisticsScript = FindObjectOfType<StatisticsScript>();
        // Awake needs a StatisticsScript in the scene with a HeartScript on the same object.
        HeartScript = StatisticsScript.GetComponent<HeartScript>();
    }

    private void SetList()
    {
        statsname = new string[7];
        statsname[0] = "Heart Level";
        statsname[1] = "Hearts Collected";
        statsname[2] = "Items Collected";
        statsname[3] = "Eggs Collected";
        statsname[4] = "Collections Completed";
        statsname[5] = "Trophies Collected";
        statsname[6] = "Claw Grabs";
    }

    private void OnEnable()
    {
        LoadStats();
    }

    public void LoadStats()
    {
        // A row index past 6 matches no case and shows 0.
        for (var i = 0; i < transform.childCount; i++)
        {
            var amount = 0;
            switch (i)
            {
                case 0:
                    amount = HeartScript.GetLevel();
                    break;
                case 1:
                    amount = HeartScript.GetTotalAmountOfHeartsCollected();
                    break;
                case 2:
                    amount = StatisticsScript.GetTotalAmountOfCatches();
                    break;
                case 3:
                    amount = StatisticsScript.GetAmountOfEggs();
                    break;
                case 4:
                    amount = StatisticsScript.GetAmountOfCollectionsCompleted();
                    break;
                case 5:
                    amount = StatisticsScript.GetAmountOfTrophiesCollected();
                    break;
                case 6:
                    amount = StatisticsScript.GetAmountOfClawGrabs();
                    break;
            }

            transform.GetChild(i).GetChild(0).GetComponent<Text>().text = amount.ToString();
        }
    }

    public void SetStatsList()
    {
        SetList();
        // Removes every child except the first, counting down so indices stay valid;
        // DestroyImmediate lowers childCount at once, so cloning starts from one row.
        for (var i = transform.childCount - 1; i > 0; i--)
            DestroyImmediate(transform.GetChild(i).gameObject);
        var row = transform.GetChild(0).gameObject;
        for (var i = 0; i < statsname.Length; i++)
        {
            if (i != 0)
                row = Instantiate(transform.GetChild(0).gameObject, transform);
            row.GetComponent<Text>().text = statsname[i];
            // Spaces are removed, so "Heart Level" names its row HeartLevelStatText.
            row.name = statsname[i].Replace(" ", string.Empty) + "StatText";
        }

        OrderChildren();
    }

    public void OrderChildren()
    {
        for (var i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(WidthOffset, -HeightOffset - HeightBetween * i, 0);
    }
}
