/*
 * Shows a carousel for picking a claw machine. Right and Left step the selected ClawMachines
 * value, and SetButton shows the one preset button for that value, toggles the LOCKED overlay and
 * sets the cost text. Pressed either opens the buy prompt for a locked machine or starts the
 * machine through GAMEMANAGER. The lock state is read from ES2 each time SetButton runs, which is
 * how a purchase made in the buy prompt shows up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseScreenScript : MonoBehaviour
{
    public GameObject FunlandButton;
    public GameObject SeaworldButton;
    public GameObject PupsButton;
    /// <summary>
    /// Holds the preset button now on display. It is hidden before the next one is chosen.
    /// </summary>
    GameObject button;
    GameObject LOCKEDSCREEN;

    GAMEMANAGER GAMEMANAGER;

    GAMEMANAGER.ClawMachines ClawMachine = GAMEMANAGER.ClawMachines.Funland;
    bool Locked = true;

    public int[] MachineCosts;
    public Text CostAmountText;

    public BuyClawMachineQuestionScript BuyClawMachineQuestionScript;
    CreditScript CreditScript;

    private void Awake()
    {
        CreditScript = FindObjectOfType<CreditScript>();
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
        LOCKEDSCREEN = transform.Find("LOCKED").gameObject;
    }

    void Start()
    {
        SetButton();
    }

    public void Right()
    {
        // Stepping past the last enum value wraps to 1, not 0, so value 0 is never reached by
        // stepping. For example, with values 0 to 3, pressing Right at 3 goes to 1.
        int next = (int)ClawMachine + 1;
        if (next > System.Enum.GetValues(typeof(GAMEMANAGER.ClawMachines)).Length - 1)
        {
            next = 1;
        }

        ClawMachine = (GAMEMANAGER.ClawMachines)(next);

        SetButton();
    }

    public void Left()
    {
        // Going below 1 wraps to the last enum value, mirroring Right.
        int next = (int)ClawMachine - 1;
        if (next < 1)
        {
            next = System.Enum.GetValues(typeof(GAMEMANAGER.ClawMachines)).Length - 1;
        }

        ClawMachine = (GAMEMANAGER.ClawMachines)(next);

        SetButton();
    }

    public void SetButton()
    {
        // The previous button is hidden first, so only one preset button is visible at a time.
        if(button != null)
        {
            button.SetActive(false);
            button = null;
        }


        // A missing "<machine>Locked" key means locked, but Funland, the first machine, is free.
        Locked = ClawMachine != GAMEMANAGER.ClawMachines.Funland;
        if (ES2.Exists(ClawMachine + "Locked"))
        {
            Locked = ES2.Load<bool>(ClawMachine + "Locked");
        }

        LOCKEDSCREEN.SetActive(Locked);
        // MachineCosts is indexed by the enum's integer value, so it needs an entry for every
        // value up to the largest.
        CostAmountText.text = MachineCosts[(int)ClawMachine].ToString();

        switch (ClawMachine)
        {
            case (GAMEMANAGER.ClawMachines.Funland):
                {
                    button = FunlandButton;
                    break;
                }
                    
            case (GAMEMANAGER.ClawMachines.Seaworld):
                {
                    button = SeaworldButton;
                    break;
                }

            case (GAMEMANAGER.ClawMachines.Pups):
                {
                    button = PupsButton;
                    break;
                }
        }

        // A machine value with no matching case leaves button null, so no button is shown.
        // Otherwise the button is centred and made clickable.
        if (button != null)
        {
            button.transform.localPosition = new Vector3(0, 0, 0);
            button.SetActive(true);
            button.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// A locked machine opens the buy question instead; unmatched machine values start nothing.
    /// </summary>
    public void Pressed()
    {
        if (Locked)
        {
            BuyClawMachineQuestionScript.gameObject.SetActive(true);
            // The price offered comes from the same MachineCosts entry that is shown on screen.
            BuyClawMachineQuestionScript.SetQuestion(MachineCosts[(int)ClawMachine], ClawMachine);
            return;
        }

        switch (ClawMachine)
        {
            case (GAMEMANAGER.ClawMachines.Funland):
                {
                    GAMEMANAGER.StartFunland();
                    break;
                }

            case (GAMEMANAGER.ClawMachines.Seaworld):
                {
                    GAMEMANAGER.StartSeaworld();
                    break;
                }

            case (GAMEMANAGER.ClawMachines.Pups):
                {
                    GAMEMANAGER.StartPups();
                    break;
                }
        }
    }
}
