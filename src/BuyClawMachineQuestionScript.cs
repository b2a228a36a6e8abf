/*
 * Shows a purchase prompt for a locked claw machine and, once confirmed, spends hearts to unlock
 * it. SetQuestion must run first because it stores the machine and cost that Buy later reads. Buy
 * saves the unlock to ES2 under "<machine>Locked" and then calls ChooseScreenScript.SetButton, so
 * the lock overlay is refreshed from that saved key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BuyClawMachineQuestionScript : MonoBehaviour
{
    GAMEMANAGER.ClawMachines ClawMachine;
    int Costamount;

    CreditScript CreditScript;
    public ChooseScreenScript ChooseScreenScript;
    public GameObject OutOfHeartsScreen;
    AchievementsScript AchievementsScript;

    private void Awake()
    {
        CreditScript = FindObjectOfType<CreditScript>();
        AchievementsScript = FindObjectOfType<AchievementsScript>();
    }

    /// <summary>
    /// Hides every child under "machines" and then shows only the one named exactly after the enum
    /// value. If no child has that name, Find returns null.
    /// </summary>
    public void SetQuestion(int costamount, GAMEMANAGER.ClawMachines clawmachine)
    {
        ClawMachine = clawmachine;
        transform.Find("CostsText").GetComponent<Text>().text = costamount.ToString();
        Costamount = costamount;

        Transform machines = transform.Find("machines");
        for(int i = 0; i<machines.childCount; i++)
        {
            machines.GetChild(i).gameObject.SetActive(false);
        }

        machines.Find(ClawMachine.ToString()).gameObject.SetActive(true);
    }

    /// <summary>
    /// Passing false is the cancel path. It skips the purchase but still refreshes the choose
    /// screen and closes the prompt.
    /// </summary>
    public void Buy(bool buy)
    {
        if(buy)
        {
            if (CreditScript.GetHearts() >= Costamount)
            {
                CreditScript.RemoveHearts(Costamount);
                // Saving false marks the machine as unlocked. SetButton reads this same key when
                // it decides on the lock overlay.
                ES2.Save(false, ClawMachine.ToString() + "Locked");
                AchievementsScript.CompletedNewMachine();
            }
            else
            {
                OutOfHeartsScreen.SetActive(true);
            }
        }
        ChooseScreenScript.SetButton();

        gameObject.SetActive(false);
    }
}
