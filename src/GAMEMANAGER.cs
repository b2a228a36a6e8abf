/*
 * Runs the scene: it switches between the menu and the claw machines, keeps the saved grab count,
 * hands out claws from a pool, and opens and closes the menu screens. Awake finds UI objects by
 * child name under GameCanvas, loads the saved grab count or writes the default of 10, and then
 * checks whether grabs must be refilled. Start then restores the saved claw choice. CloseClaw
 * spends grabs. Whenever the count reaches zero and CreditScript reports at least 10 hearts, 10
 * hearts become 10 grabs. Otherwise the grabs-finished buttons appear. Each change to the count is
 * saved through ES2 under AmountOfGrabsLeft.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class GAMEMANAGER : MonoBehaviour  {
    /// <summary>
    /// Menu means no machine is running; each Start method sets its machine here before calling
    /// StartMachine.
    /// </summary>
    public ClawMachines ClawMachine = ClawMachines.Menu;
    public Claws Claw = Claws.BasicClaw;
    Transform Menu, FunlandMachine, JurassicMachine;
    Transform ClawPool;
    int MachineNumberActive;
    public Text GrabsAmountText;
    GameObject GrabsFinishedButtons;
    GameObject LOWER;
    public GameObject LOADINGSCREEN;
    public Transform GameCanvas;
    [HideInInspector] public Transform UICanvas;
    public Transform MenuCanvas; //Menu and side buttons
    public GameObject BuyMenu;
    public GameObject StatisticsScreen, SettingsScreen;

    MachineScript MachineScript;
    CreditScript CreditScript;
    /// <summary>
    /// Awake replaces this default with the saved value whenever the key exists.
    /// </summary>
    int AmountOfGrabsLeft = 10;
    int MaxAmountOfGrabsLeft = 10;
    public GameObject HomeButton, RefreshButton;
    StatisticsScript StatisticsScript;
    SoundEffectScript SoundEffectScript;

    public GameObject Reporter;
    public enum ClawMachines { Menu, Funland, Seaworld, Pups }

    public enum Claws { BasicClaw, RobotClaw, PrecisionClaw, DiamondClaw}

    private void Awake() {
        Application.targetFrameRate = 30;
        SoundEffectScript = GetComponent<SoundEffectScript>();
        LOADINGSCREEN.SetActive(false);
        CreditScript = GetComponent<CreditScript>();
        StatisticsScript = GetComponent<StatisticsScript>();
        OpenBuyMenu(false);
        OpenSettingsScreen(false);
        OpenStatisticsScreen(false);
        StatisticsScreen.SetActive(false); SettingsScreen.SetActive(false);
        MenuCanvas.gameObject.SetActive(true); //Make Menu visible!
        // These lookups match exact child names, so GameCanvas must hold UI, LOADINGSCREEN and
        // MACHINE with a LOWER child; a missing one makes the .gameObject access throw.
        UICanvas = GameCanvas.Find("UI");
        LOWER = GameCanvas.Find("MACHINE").Find("LOWER").gameObject;
        LOADINGSCREEN = GameCanvas.Find("LOADINGSCREEN").gameObject;

        Application.targetFrameRate = 60;
        //Get claw pool
        ClawPool = GameObject.Find("POOL").transform.Find("CLAW");

        GrabsFinishedButtons = UICanvas.Find("GRABSFINISHEDBUTTONS").gameObject;
        ShowGrabsFinishedButtons(false);

        MachineScript = GameCanvas.Find("MACHINE").GetComponent<MachineScript>();

        // A saved count is kept as it is, even zero; only when no key exists is the default of 10
        // written. CheckIfEnoughGrabs below then deals with a saved zero.
        if (ES2.Exists("AmountOfGrabsLeft")) {
            AmountOfGrabsLeft = ES2.Load<int>("AmountOfGrabsLeft");
            SetGrabsLeftText();
        } else {
            SetAmountOfGrabsLeft(MaxAmountOfGrabsLeft);
            SaveGrabs();
        }

        CheckIfEnoughGrabs();
        SetTopButtons(true);
    }

    private void Start() {
        // Start runs after every Awake, so Claw stays BasicClaw unless a stored int is found and
        // cast to the enum.
        if (ES2.Exists("ClawSelected")) {
            Claw = (Claws)ES2.Load<int>("ClawSelected");
        }
    }

    public void SetReporter() {
        Reporter.SetActive(!Reporter.activeSelf);
    }

    public void GoToMenu() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Click);
        SetTopButtons(true);
        ClawMachine = ClawMachines.Menu;
        MachineScript.DisableItemHolders();
        MenuCanvas.gameObject.SetActive(true);
    }

    public void StartFunland() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Click);
        ClawMachine = ClawMachines.Funland;
        StartMachine();
    }

    public void StartSeaworld() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Click);
        ClawMachine = ClawMachines.Seaworld;
        StartMachine();
    }

    public void StartPups() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Click);
        ClawMachine = ClawMachines.Pups;
        StartMachine();
    }

    void StartMachine() {
        SetTopButtons(false);
        MachineScript.PrepareMachine();
        MenuCanvas.gameObject.SetActive(false);
    }

    void SetTopButtons(bool menu) {
        HomeButton.SetActive(!menu);
        RefreshButton.SetActive(!menu);
    }

    public int GetAmountOfGrabsLeft() {
        return AmountOfGrabsLeft;
    }

    /// <summary>
    /// Example: the count drops to 0 while CreditScript holds 25 hearts; hearts go to 15 and
    /// AddAmountOfGrabsLeft calls back in with 10, which is then saved and shown. If the amount is
    /// still zero or below after adding 10, the check runs again on the recursive call.
    /// </summary>
    public void SetAmountOfGrabsLeft(int amount) {
        AmountOfGrabsLeft = amount;
        if(amount <= 0 && CreditScript.GetHearts() >= 10) { CreditScript.RemoveHearts(10); AddAmountOfGrabsLeft(10); }
        SaveGrabs();
        SetGrabsLeftText();
    }

    public void AddAmountOfGrabsLeft(int amount) {
        SetAmountOfGrabsLeft(AmountOfGrabsLeft + amount);
        ShowGrabsFinishedButtons(false);
    }

    /// <summary>
    /// Unlike SetAmountOfGrabsLeft, this also drives the grabs-finished buttons. They are shown
    /// only when the count is zero or below and fewer than 10 hearts are left; otherwise they are
    /// hidden.
    /// </summary>
    public void CheckIfEnoughGrabs() {
        if (GetAmountOfGrabsLeft() <= 0) {
            
            if(CreditScript.GetHearts() >= 10) { //Enough hearts? Then give grabs
                CreditScript.RemoveHearts(10);
                AddAmountOfGrabsLeft(10);
            } else { //Else open shop!
                ShowGrabsFinishedButtons(true);
            }
        } else {
            ShowGrabsFinishedButtons(false);
        }
    }

    public void CloseClaw() {
        // With no grabs left, a close is not counted at all. Example: 1 grab and 12 hearts gives
        // 0, which refills at once to 10 grabs and 2 hearts.
        if(AmountOfGrabsLeft > 0) {
            SetAmountOfGrabsLeft(AmountOfGrabsLeft - 1);
            StatisticsScript.AddAmountOfClawGrabs();
            SaveGrabs();
        }
    }

    public void SetGrabsLeftText() {
        if(GrabsAmountText != null) {
            GrabsAmountText.text = AmountOfGrabsLeft.ToString();     
        }
    }

    public void SaveGrabs() {
        ES2.Save(AmountOfGrabsLeft, "AmountOfGrabsLeft");
    }

    void SetLowerPosition(Vector3 pos) {
        LOWER.transform.position = pos;
    }

    void SetLoadingScreenPosition(Vector3 pos) {
        LOADINGSCREEN.transform.position = pos;
    }

    void DeactivateAllMachines() {
        SetMenu(false);
        SetFunland(false);
        SetJurassic(false);
    }

    void SetMenu(bool enabled) {
        Menu.gameObject.SetActive(enabled);
    }

    void SetFunland(bool enabled) {
        FunlandMachine.gameObject.SetActive(enabled);
    }

    void SetJurassic(bool enabled) {
        JurassicMachine.gameObject.SetActive(enabled);
    }

    /// <summary>
    /// Deletes every ES2 save in the default folder, then reloads the first scene only in play
    /// mode, so Awake starts again from the default of 10 grabs.
    /// </summary>
    public void ResetSave() {
        ES2.DeleteDefaultFolder();
        if (Application.isPlaying) {
            SceneManager.LoadScene(0);
        }
    }

    /// <summary>
    /// The enum value is the child index: BasicClaw takes child 0 and DiamondClaw takes child 3.
    /// </summary>
    public GameObject GetClaw() {
        return ClawPool.GetChild((int)Claw).gameObject;
    }

    /// <summary>
    /// The claw's name must parse as an integer, or int.Parse throws. Putting the claw back at that
    /// sibling slot is what lets GetClaw find it again by enum value.
    /// </summary>
    public void ReturnClaw(GameObject claw) {
        claw.transform.SetParent(ClawPool);
        claw.transform.SetSiblingIndex(int.Parse(claw.name));
        claw.SetActive(false);
    }

    public void ShowGrabsFinishedButtons(bool show) {
        GrabsFinishedButtons.SetActive(show);
    }

    public void OpenBuyMenu(bool open) {
        BuyMenu.SetActive(open);
    }

    /// <summary>
    /// Settings always closes first, so this call never leaves both screens open.
    /// </summary>
    public void OpenStatisticsScreen(bool open) {
        OpenSettingsScreen(false);
        StatisticsScreen.SetActive(open);
    }

    public void OpenSettingsScreen(bool open) {
        SettingsScreen.SetActive(open);
    }

    public void ClickSound() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Click);
    }

    public void ClawSound() {
        SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.Claw);
    }

    bool RateScreenShown = false;

    /// <summary>
    /// Once a Rated key exists, the flag stays true for the life of this object and the counter
    /// stops growing.
    /// </summary>
    public void TriggerRateCounter() {
        //Only if rate screen has not been triggered before
        if (ES2.Exists("Rated")) {
            RateScreenShown = true;
        }
        if(!RateScreenShown) {
            string rate = "RateCounter";
            int loadRate = 0;
            if (ES2.Exists(rate)) {
                loadRate = ES2.Load<int>(rate);
            }
            // Example: with no saved counter this stores 1, and the next call stores 2.
            loadRate++;
            ES2.Save(loadRate, rate);
        }
    }
}
