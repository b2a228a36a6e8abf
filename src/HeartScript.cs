/*
 * Tracks the player's level as a countdown of hearts: collected hearts lower HeartsLeft, and
 * reaching zero starts the next level with a larger allowance. Level and HeartsLeft are loaded in
 * Start, saved to ES2 after each change, and shown in a text label and a slider. Each level-up
 * also reports the level as a score through Unity's Social API and plays a fading notification
 * taken from a pool. A running total of all hearts collected is kept under its own key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class HeartScript : MonoBehaviour
{
    public GameObject HeartScreen;

    public Text LevelText;
    public Slider LevelSlider;
    public Text HeartsLeftText;
    public ObjectPoolCreator LevelUpNotificationPool;
    public Vector3 LevelUpNotificationOffset;
    public Vector3 LevelUpNotificationEndPosition;
    public float LevelUpNotificationSpeed;

    private int Level;
    /// <summary>
    /// Hearts still needed for the next level; 100 matches the allowance at level 0.
    /// </summary>
    private int HeartsLeft = 100;

    private GAMEMANAGER GAMEMANAGER;

    void Awake()
    {
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
        // The heart screen starts hidden.
        ShowHeartScreen(false);
    }

    public void ShowHeartScreen(bool show)
    {
        HeartScreen.SetActive(show);
    }

    void Start()
    {
        // Without saved data, the player starts at level 0 with 100 hearts.
        if (ES2.Exists("Level"))
        {
            Level = ES2.Load<int>("Level");
        }
        else
        {
            Level = 0;
        }

        if (ES2.Exists("HeartsLeft"))
        {
            HeartsLeft = ES2.Load<int>("HeartsLeft");
        }
        else
        {
            HeartsLeft = 100;
        }

        SetLevelText();
        SetLevelSlider();
    }

    public int GetLevel()
    {
        return Level;
    }

    public int GetHeartsLeft()
    {
        return HeartsLeft;
    }

    void Save()
    {
        ES2.Save(Level, "Level");
        ES2.Save(HeartsLeft, "HeartsLeft");
    }

    /// <summary>
    /// Adds the amount to the lifetime total, then spends it on the countdown. Example: at level 2
    /// with 30 left, collecting 50 passes 50 &gt;= 30, so 20 remain and level 3 starts with 130;
    /// since 20 &lt; 130, the result is 110 left. An amount equal to HeartsLeft levels up with
    /// nothing carried over. Zero or negative amounts change only the total among the saved values.
    /// </summary>
    public void RemoveHeartsLeft(int amount)
    {
        AddTotalAmountOfHeartsCollected(amount);

        if (amount > 0)
        {
            while (amount >= HeartsLeft)
            {
                amount -= HeartsLeft;
                LevelUp();
            }

            HeartsLeft -= amount;
        }

        SetLevelSlider();

        Save();
    }

    void LevelUp()
    {
        SetLevel(Level + 1);
        StartCoroutine(ShowingLevelUp());
    }

    static void HighScoreCheck(bool result)
    {
        if (result)
        {
            Debug.Log("score submission successful");
        }
        else
        {
            Debug.Log("score submission failed");
        }
    }

    /// <summary>
    /// Fades the notification in over the first half of its path and out over the second. Alpha is
    /// 2 times the folded share travelled, so 25% and 75% both give 0.5, and 50% gives 1. About one
    /// step in fifteen emits a particle 4 plus or minus 1 units to its right.
    /// </summary>
    IEnumerator ShowingLevelUp()
    {
        var particleSystem = LevelUpNotificationPool.GetComponent<ParticleSystem>();
        var emitParams = new ParticleSystem.EmitParams();

        GameObject notif = LevelUpNotificationPool.GetObjectFromThisPool();

        // Nothing is shown when the pool returns no object.
        if (notif != null)
        {
            Text notiftext = notif.GetComponent<Text>();
            notiftext.color = new Color(1, 1, 1, 0);

            notif.transform.localPosition = LevelUpNotificationOffset;
            float startdistance = Vector3.Distance(notif.transform.localPosition, LevelUpNotificationEndPosition);

            while (true)
            {
                notif.transform.localPosition = Vector3.MoveTowards(notif.transform.localPosition, LevelUpNotificationEndPosition, LevelUpNotificationSpeed);

                float dist = Vector3.Distance(notif.transform.localPosition, LevelUpNotificationEndPosition);
                float perc = Mathf.Abs(dist / startdistance - 1);
                if (perc > 0.5f)
                {
                    perc = Mathf.Abs(perc - 1);
                }

                notiftext.color = new Color(1, 1, 1, perc * 2);

                if (Random.Range(0, 15) == 0)
                {
                    emitParams.position = notif.transform.position + new Vector3(4 + Random.Range(-1f, 1f), 0, 0);
                    particleSystem.Emit(emitParams, 1);
                }

                if (dist == 0)
                {
                    break;
                }

                yield return new WaitForFixedUpdate();
            }

            notif.SetActive(false);
        }
    }

    /// <summary>
    /// Setting a level refills HeartsLeft to that level's allowance and saves at once.
    /// </summary>
    void SetLevel(int level)
    {
        Level = level;
        HeartsLeft = GetMaxAmountOfHeartsLeft(level);
        Save();
        SetLevelText();

        // The callback ignores whether the report succeeded.
        Social.ReportScore(Level, "YOUR_LEADERBOARD_ID", (bool success) => {
        });    
    }

    void SetLevelSlider()
    {
        // Negative ratio of hearts left to the allowance; for example, 110 of 130 gives about
        // -0.85.
        LevelSlider.value = -((float)HeartsLeft / GetMaxAmountOfHeartsLeft(Level));
        HeartsLeftText.text = HeartsLeft.ToString();
    }

    /// <summary>
    /// The allowance grows by 10 per level: 100 at level 0 and 130 at level 3.
    /// </summary>
    int GetMaxAmountOfHeartsLeft(int level)
    {
        return 100 + (10 * level);
    }

    void SetLevelText()
    {
        if (LevelText != null)
        {
            LevelText.text = Level.ToString();
        }
    }

    public int GetTotalAmountOfHeartsCollected()
    {
        if (ES2.Exists("TotalAmountOfHeartsCollected"))
        {
            return ES2.Load<int>("TotalAmountOfHeartsCollected");
        }

        return 0;
    }

    public void AddTotalAmountOfHeartsCollected(int amount)
    {
        ES2.Save(GetTotalAmountOfHeartsCollected() + amount, "TotalAmountOfHeartsCollected");
    }
}
