/*
 * Handles one entry in the claw store. SetButton stores its cost and derives its claw from its
 * sibling index. CheckLock reads the saved lock, then toggles the lock overlay and the checkmark's
 * parent. Press either selects the claw through the parent ClawStoreScript or opens the buy
 * prompt, so the button must be a direct child of that store.
 */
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
        // Sibling order is the enum order, so child n stands for Claws value n. ClawStoreScript
        // creates the children in that order.
        Claw = (GAMEMANAGER.Claws)transform.GetSiblingIndex();
    }

    /// <summary>
    /// A missing "<claw>Locked" key means locked, but BasicClaw, the claw owned from the start, is
    /// free.
    /// </summary>
    public void CheckLock()
    {
        Locked = Claw != GAMEMANAGER.Claws.BasicClaw;
        if (ES2.Exists(Claw + "Locked"))
        {
            Locked = ES2.Load<bool>(Claw + "Locked");
        }

        LockScreen.SetActive(Locked);
        // A locked claw hides the checkmark's container, so it never shows a selection mark.
        Checkmark.transform.parent.gameObject.SetActive(!Locked);
    }

    public void Press()
    {
        if (!Locked)
        {
            transform.parent.GetComponent<ClawStoreScript>().SelectClaw(transform.GetSiblingIndex());
        }
        else
        {
            // Hearts are checked here before the prompt opens, and again in
            // BuyClawQuestionScript.Buy. If there are not enough, the out-of-hearts screen
            // replaces the buy menu.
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
