using UnityEngine;
using UnityEngine.UI;

public class ClawButtonScript : MonoBehaviour
{
    public GameObject Checkmark;
    public GAMEMANAGER.Claws Claw;
    bool Locked = false;
    public int HeartCosts;
    public GameObject LockScreen;

    public CreditScript CreditScript;
    public GameObject OutOfHeartsScreen;
    public GameObject BuyMenu;


    private void Awake()
    {
        
    }

    public void SetButton(int costs)
    {
        HeartCosts = costs;
        LockScreen.transform.Find("Heart").GetChild(0).GetComponent<Text>().text = HeartCosts.ToString();
        // The claw comes from the sibling index, so button order must match the enum order.
        Claw = (GAMEMANAGER.Claws)transform.GetSiblingIndex();
    }

    /// <summary>
    /// Always unlocks the display regardless of saved state.
    /// </summary>
    public void CheckLock()
    {
        LockScreen.SetActive(false);
        Checkmark.transform.parent.gameObject.SetActive(true);
    }

    public void Press()
    {
        // Locked is never set true in this class, so the buy path only runs if it is changed
        // elsewhere.
        if (!Locked)
        {
            transform.parent.GetComponent<ClawStoreScript>().SelectClaw(transform.GetSiblingIndex());
        }
        else
        {
            // Hearts are checked before the question opens; the question checks again on confirm.
            if(CreditScript.GetHearts() >= HeartCosts)
            {
                transform.parent.GetComponent<ClawStoreScript>().ShowBuyQuestion(true, HeartCosts, Claw);
            }
            else
            {
                OutOfHeartsScreen.SetActive(true);
                BuyMenu.SetActive(false);
            }
        }
    }

    public void Select(bool select)
    {
        Checkmark.SetActive(select);
    }
}
