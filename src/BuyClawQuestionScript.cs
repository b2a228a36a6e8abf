/*
 * Shows a purchase prompt for one claw in the claw store. SetQuestion stores the claw and cost and
 * shows the matching preview. Buy spends the hearts, saves "<claw>Locked" as false, adds one to
 * the saved "ClawAmount" count and checks the claw-count achievement. After closing, it calls
 * ClawStoreScript.CheckClawsLocked so every store button reads its lock key again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BuyClawQuestionScript : MonoBehaviour
{
    CreditScript CreditScript;
    GAMEMANAGER.Claws Claw;
    int Costamount;

    public ClawStoreScript ClawStoreScript;
    public GameObject OutOfHeartsScreen;
    AchievementsScript AchievementsScript;

    private void Awake()
    {
        CreditScript = FindObjectOfType<CreditScript>();
        AchievementsScript = FindObjectOfType<AchievementsScript>();
    }

    public void SetQuestion(int costamount, GAMEMANAGER.Claws claw)
    {
        transform.Find("CostsText").GetComponent<Text>().text = costamount.ToString();
        Claw = claw;
        Costamount = costamount;

        Transform Claws = transform.Find("Claws");
        for (int i = 0; i < Claws.childCount; i++)
        {
            Claws.GetChild(i).gameObject.SetActive(false);
        }
        Claws.Find(Claw.ToString()).gameObject.SetActive(true);
    }

    public void Buy(bool buy)
    {
        if(buy)
        {
            if (CreditScript.GetHearts() >= Costamount)
            {
                CreditScript.RemoveHearts(Costamount);
                ES2.Save(false, Claw.ToString() + "Locked");
                // If no count has been saved yet, the code starts from 1, which counts BasicClaw
                // because it is free from the start. The first purchase therefore saves 2.
                int amount = 1;

                if (ES2.Exists("ClawAmount"))
                {
                    amount = ES2.Load<int>("ClawAmount");
                }
                ES2.Save(amount + 1, "ClawAmount");
                AchievementsScript.CheckClawAmountAchievement();
            }
            else
            {
                OutOfHeartsScreen.SetActive(true);
            }
        }
        // The prompt is deactivated first, and the store then reloads the lock state of every
        // button, including the claw just bought.
        gameObject.SetActive(false);
        ClawStoreScript.CheckClawsLocked();
    }
}
