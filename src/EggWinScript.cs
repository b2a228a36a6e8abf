using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The egg screen: a caught egg opens to one of the 35 minibears.
/// </summary>
public class EggWinScript : MonoBehaviour
{
    public GameObject EggScreen;
    public Image MinibearImage;

    SoundEffectScript SoundEffectScript;
    StatisticsScript StatisticsScript;
    AchievementsScript AchievementsScript;

    void Awake()
    {
        SoundEffectScript = GetComponent<SoundEffectScript>();
        StatisticsScript = GetComponent<StatisticsScript>();
        AchievementsScript = GetComponent<AchievementsScript>();
    }

    /// <summary>
    /// Opening counts the egg and gives a random minibear, "minibear1" to "minibear35", counted
    /// like a caught item, then checks whether all 35 are had.
    /// </summary>
    public void OpenEggScreen(bool open)
    {
        EggScreen.SetActive(open);

        if (open)
        {
            SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.OpenEgg);
            StatisticsScript.AddAmountOfEggs();

            string minibear = "minibear" + Random.Range(1, 36);
            MinibearImage.sprite = Resources.Load<Sprite>("SPRITES/ITEMS/minibear/" + minibear);
            StatisticsScript.AddAmountOfCatches(minibear, ItemScript.Collections.Minibears);

            AchievementsScript.CheckMinibearCompletion();
        }
    }
}
