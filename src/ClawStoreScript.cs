/*
 * Builds and manages the claw store row. SetClawButtons clones the first child into one button per
 * Claws value, shows each button's matching artwork, passes it its cost from ClawCosts and places
 * the buttons in a line. SelectClaw sets GAMEMANAGER.Claw, moves the checkmark, calls
 * MachineScript.PrepareClaw and saves the index under "ClawSelected", which Start restores. Lock
 * overlays are read again whenever the store is enabled and whenever a purchase prompt closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClawStoreScript : MonoBehaviour
{
    GAMEMANAGER GAMEMANAGER;
    public MachineScript MachineScript;

    public BuyClawQuestionScript BuyClawQuestionScript;

    public int[] ClawCosts;

    public float HeightOffset = 50;
    public float WidthOffset = 50;

    public float WidthBetween = 10;

    private void Awake()
    {
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
    }

    void Start()
    {
        if(ES2.Exists("ClawSelected"))
        {
            SelectClaw(ES2.Load<int>("ClawSelected"));
        }
        else
        {
            SelectClaw(0);
        }
    }

    private void OnEnable()
    {
        CheckClawsLocked();
    }

    public void SetClawButtons()
    {
        int amountClaws = System.Enum.GetValues(typeof(GAMEMANAGER.Claws)).Length;

        // Destroys children from the end down to index 1, keeping child 0 as the template.
        // Counting down keeps the remaining indices valid.
        for(int i = transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        // Index 0 is skipped because the template already stands for the first claw. Each clone is
        // added at the end.
        for(int i = 0; i<amountClaws; i++)
        {
            if(i != 0)
            {
                Instantiate(transform.GetChild(0).gameObject, transform);
            }
        }
                
        for(int i = 0; i<transform.childCount; i++)
        {
            // Hides every part of the button, then shows its last child and the child named after
            // its claw. If no child has that name, Find returns null.
            for(int k = 0; k< transform.GetChild(i).childCount; k++)
            {
                transform.GetChild(i).GetChild(k).gameObject.SetActive(false);
            }
            transform.GetChild(i).GetChild(transform.GetChild(i).childCount - 1).gameObject.SetActive(true);
            transform.GetChild(i).Find(((GAMEMANAGER.Claws)i).ToString()).gameObject.SetActive(true);

            // ClawCosts is indexed per child, so it needs one entry for each Claws value.
            transform.GetChild(i).GetComponent<ClawButtonScript>().SetButton(ClawCosts[i]);
        }

        OrderChildren();
    }

    public void OrderChildren()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Places the buttons in one row. For example, with WidthOffset 50 and WidthBetween 10,
            // the third button sits at x = 50 + 10*2 = 70.
            transform.GetChild(i).localPosition = new Vector3(WidthOffset + WidthBetween * i, HeightOffset, 0);
        }
    }

    public void SelectClaw(int nr)
    {
        GAMEMANAGER.Claw = (GAMEMANAGER.Claws)nr;

        // Loops over the enum count and indexes children directly, so there must be at least that
        // many children. An nr outside that range leaves every checkmark off.
        for(int i = 0; i< System.Enum.GetValues(typeof(GAMEMANAGER.Claws)).Length; i++)
        {
            if(i == nr)
            {
                transform.GetChild(i).GetComponent<ClawButtonScript>().Select(true);
            }
            else
            {
                transform.GetChild(i).GetComponent<ClawButtonScript>().Select(false);
            }
        }
        // PrepareClaw runs only after GAMEMANAGER.Claw has been assigned.
        MachineScript.PrepareClaw();

        ES2.Save(nr, "ClawSelected");
    }

    public void ShowBuyQuestion(bool show, int costamount, GAMEMANAGER.Claws whichclaw)
    {
        // The flag shows or hides the prompt, and the cost and claw are passed on only when it is
        // shown.
        BuyClawQuestionScript.gameObject.SetActive(show);

        if(show)
        {
            BuyClawQuestionScript.SetQuestion(costamount, whichclaw);
        }
        else
        {

        }
    }

    public void CheckClawsLocked()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<ClawButtonScript>().CheckLock();
        }
    }

}
