using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The heart wallet, saved under "Hearts"; a missing key reads as 0. The count is read from the
/// save each time, so it is right even before Awake has run.
/// </summary>
public class CreditScript : MonoBehaviour
{
    public Text HeartsAmountText;

    SoundEffectScript SoundEffectScript;
    HeartScript HeartScript;
    AchievementsScript AchievementsScript;

    void Awake()
    {
        SoundEffectScript = GetComponent<SoundEffectScript>();
        HeartScript = GetComponent<HeartScript>();
        AchievementsScript = GetComponent<AchievementsScript>();
    }

    void Start()
    {
        SetHeartsText();
    }

    public int GetHearts()
    {
        if (ES2.Exists("Hearts"))
        {
            return ES2.Load<int>("Hearts");
        }

        return 0;
    }

    public void RemoveHearts(int amount)
    {
        SaveHearts(GetHearts() - amount);
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.RemoveHearts);
    }

    /// <summary>
    /// Received hearts also count toward the heart level and the hearts-collected total, and the
    /// new total is checked for the hearts trophies.
    /// </summary>
    public void ReceiveHearts(int amount)
    {
        SaveHearts(GetHearts() + amount);
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.ReceiveHearts);
        HeartScript.RemoveHeartsLeft(amount);
        AchievementsScript.CheckEarnedHeartsAchievements(HeartScript.GetTotalAmountOfHeartsCollected());
    }

    void SaveHearts(int amount)
    {
        ES2.Save(amount, "Hearts");
        SetHeartsText();
    }

    void SetHeartsText()
    {
        if (HeartsAmountText != null)
        {
            HeartsAmountText.text = GetHearts().ToString();
        }
    }
}
