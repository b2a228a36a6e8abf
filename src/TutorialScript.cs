/*
 * Shows a three-page tutorial until it is finished once. CheckIfTutorialShown opens page one
 * unless the saved ShowTutorial flag is false, each ShowNextTutorial call moves one page on, and
 * the call after page three hides the screen and saves false so later checks skip it.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public GameObject TutorialScreen;

    public GameObject Tutorial1;
    public GameObject Tutorial2;
    public GameObject Tutorial3;

    private int tutorial = 1;
    private bool showTutorial = true;

    // Use this for initialization
    private void Awake()
    {
        // Stays hidden until CheckIfTutorialShown opens it.
        TutorialScreen.SetActive(false);
    }

    public void CheckIfTutorialShown()
    {
        if (ES2.Exists("ShowTutorial"))
            showTutorial = ES2.Load<bool>("ShowTutorial");
        else
            showTutorial = true;
        if (showTutorial)
            ShowTutorial();
    }

    private void ShowTutorial()
    {
        TutorialScreen.SetActive(true);
        Tutorial1.SetActive(true);
        Tutorial2.SetActive(false);
        Tutorial3.SetActive(false);
    }

    public void ShowNextTutorial()
    {
        // The counter starts at 1, so calls give page 2, page 3, then closing; every later call
        // takes the closing branch.
        tutorial++;
        if (tutorial == 2)
        {
            Tutorial1.SetActive(false);
            Tutorial2.SetActive(true);
            Tutorial3.SetActive(false);
        }
        else if (tutorial == 3)
        {
            Tutorial1.SetActive(false);
            Tutorial2.SetActive(false);
            Tutorial3.SetActive(true);
        }
        else
        {
            TutorialScreen.SetActive(false);
            ES2.Save(false, "ShowTutorial");
        }
    }
}
