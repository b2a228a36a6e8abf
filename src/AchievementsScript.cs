/*
 * Unlocks and reports tiered achievements on Google Play Games through Unity's Social API, and
 * tallies them in StatisticsScript. Awake activates the Play Games platform so later Social calls
 * reach it, and Start signs in at once. Each Check method reads a count, walks nested thresholds
 * and unlocks every tier reached that is not yet flagged. Each unlock saves a flag under the
 * achievement id in ES2, reports 100 percent progress and marks its slot in achievementsdone. The
 * trophy counter is bumped only when that ES2 flag did not already exist, so a tier counts once
 * across sessions, and reaching a final tier starts the check for the all-trophies achievement in
 * slot 23.
 */
using System.Collections;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class AchievementsScript : MonoBehaviour
{
    private string authCode;

    /// <summary>
    /// Panel hidden in Awake and afterwards shown or hidden only through ShowAchievementScreen.
    /// </summary>
    public GameObject AchievementScreen;
    /// <summary>
    /// Hidden while sign-in runs and shown again only when authentication fails.
    /// </summary>
    public GameObject GoogleLoginButton;
    /// <summary>
    /// Hidden in Start and never shown by this class.
    /// </summary>
    public GameObject IOSLoginButton;

    /// <summary>
    /// Sibling component fetched in Awake; every first-time unlock calls its
    /// AddAmountOfTrophiesCollected, and CheckMinibearCompletion hands off to it.
    /// </summary>
    private StatisticsScript StatisticsScript;

    /// <summary>
    /// Per-session unlock flags by slot: 0–8 hearts, 9–13 collections, 14–18 full collections, 19
    /// minibear, 20–21 claws, 22 new machine, 23 all trophies. They are not persisted, so after a
    /// restart a tier already saved in ES2 is saved and reported again on its next check, but the
    /// trophy counter skips it.
    /// </summary>
    private bool[] achievementsdone;

    // Awake function from Unity's MonoBehavior
    void Awake()
    {
        // GetComponent returns null if no StatisticsScript sits on this same GameObject, and every
        // first-time unlock would then throw.
        StatisticsScript = GetComponent<StatisticsScript>();

        // Thirty slots are allocated; the methods below use indices 0 through 23.
        achievementsdone = new bool[30];
        for(int i = 0; i < achievementsdone.Length; i++)
        {
            achievementsdone[i] = false;
        }

        AchievementScreen.SetActive(false);

        // Select the Google Play Games platform as our social platform
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .RequestServerAuthCode(false)
            .Build();
        // InitializeInstance has to come before Activate; Activate makes Play Games the active
        // Social platform, so Social.localUser, ReportScore, ReportProgress and the UI calls below
        // go to Google Play Games.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The Google button is shown here and at once hidden again by InitiateGooglePlay, so both
        // buttons end up hidden until a sign-in failure brings the Google one back.
        GoogleLoginButton.SetActive(false);
        IOSLoginButton.SetActive(false);
        GoogleLoginButton.SetActive(true);
        
        InitiateGooglePlay();        
    }
    
    /// <summary>
    /// Used by Start and callable from outside; it hides the login button while authentication
    /// runs, and the callback in SignInGoogle shows it again on failure.
    /// </summary>
    public void InitiateGooglePlay()
    {
        GoogleLoginButton.SetActive(false);
        SignInGoogle();
    }
    
    public void SignInGoogle()
    {
        // Authenticate is asynchronous: the callback runs later with the outcome, and on failure
        // the Google button is restored so the player can retry.
        Social.localUser.Authenticate((bool success) =>
        {
            if (!success) {
                GoogleLoginButton.SetActive(true);
                print("FAILED TO LOGIN!!!");
            }
            else
            {
                print(Social.localUser.userName);
            }
        });
    }

    /// <summary>
    /// Toggles the in-game AchievementScreen panel, which is separate from the platform UI opened
    /// by ShowAchievements.
    /// </summary>
    public void ShowAchievementScreen(bool show)
    {
        AchievementScreen.SetActive(show);
    }

    public void ShowQuests()
    {
    }

    public void ShowAchievements()
    {
        // Opens the active platform's own achievements UI rather than AchievementScreen.
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    public void SignOut()
    {
        // Signs out through the Play Games instance directly; the login buttons are left as they
        // are.
        PlayGamesPlatform.Instance.SignOut();
    }

    /// <summary>
    /// Posts the hearts total as a leaderboard score with an empty callback, so the outcome is
    /// ignored, then starts the coroutine that unlocks any heart tiers the total reaches.
    /// </summary>
    public void CheckEarnedHeartsAchievements(int totalamount)
    {
        Social.ReportScore(totalamount, "CgkInZTQ-IIBEAIQAQ", (bool success) =>
        {
        });

        StartCoroutine(CheckingHeartsAchievements(totalamount));
    }
    
    static void HighScoreCheck(bool result) {
        if (result) {
            Debug.Log("score submission successful");
        } else {
            Debug.Log("score submission failed");
        }
    }

    /// <summary>
    /// Heart tiers are nested: 100, 500, 1000, 2000, 4000, 8000, 16000, 30000 and 50000 map to
    /// slots 0–8, and each deeper threshold is tested only when the one above it holds. For
    /// example, a total of 1200 unlocks slots 0, 1 and 2 and stops at the 2000 test, while a total
    /// below 100 does nothing. Tiers already flagged are skipped, but their inner thresholds are
    /// still checked.
    /// </summary>
    private IEnumerator CheckingHeartsAchievements(int totalamount)
    {
        if(totalamount >= 100)
        {
            if (!achievementsdone[0])
            {
                // The ES2 flag keeps a tier from being counted twice: the counter rises only the
                // first time this id is ever saved.
                if (!ES2.Exists("CgkInZTQ-IIBEAIQAg"))
                {
                    StatisticsScript.AddAmountOfTrophiesCollected();
                }

                // Saved and reported even when the flag already existed, because achievementsdone
                // does not survive a restart.
                ES2.Save(true, "CgkInZTQ-IIBEAIQAg");
                Social.ReportProgress("CgkInZTQ-IIBEAIQAg", 100.0f, delegate (bool success) { });
                achievementsdone[0] = true;
                // Waits one physics step after each unlock, so a total that reaches many tiers
                // spreads its saves and reports over several fixed updates.
                yield return new WaitForFixedUpdate();
            }
            if (totalamount >= 500)
            {
                if (!achievementsdone[1])
                {
                    if (!ES2.Exists("CgkInZTQ-IIBEAIQAw"))
                    {
                        StatisticsScript.AddAmountOfTrophiesCollected();
                    }

                    ES2.Save(true, "CgkInZTQ-IIBEAIQAw");
                    Social.ReportProgress("CgkInZTQ-IIBEAIQAw", 100.0f, delegate (bool success) { });
                    achievementsdone[1] = true;
                    yield return new WaitForFixedUpdate();
                }
                if (totalamount >= 1000)
                {
                    if (!achievementsdone[2])
                    {
                        if (!ES2.Exists("CgkInZTQ-IIBEAIQBA"))
                        {
                            StatisticsScript.AddAmountOfTrophiesCollected();
                        }

                        ES2.Save(true, "CgkInZTQ-IIBEAIQBA");
                        Social.ReportProgress("CgkInZTQ-IIBEAIQBA", 100.0f, delegate (bool success) { });
                        achievementsdone[2] = true;
                        yield return new WaitForFixedUpdate();
                    }
                    if (totalamount >= 2000)
                    {
                        if (!achievementsdone[3])
                        {
                            if (!ES2.Exists("CgkInZTQ-IIBEAIQBQ"))
                            {
                                StatisticsScript.AddAmountOfTrophiesCollected();
                            }

                            ES2.Save(true, "CgkInZTQ-IIBEAIQBQ");
                            Social.ReportProgress("CgkInZTQ-IIBEAIQBQ", 100.0f, delegate (bool success) { });
                            achievementsdone[3] = true;
                            yield return new WaitForFixedUpdate();
                        }
                        if (totalamount >= 4000)
                        {
                            if (!achievementsdone[4])
                            {
                                if (!ES2.Exists("CgkInZTQ-IIBEAIQBg"))
                                {
                                    StatisticsScript.AddAmountOfTrophiesCollected();
                                }

                                ES2.Save(true, "CgkInZTQ-IIBEAIQBg");
                                Social.ReportProgress("CgkInZTQ-IIBEAIQBg", 100.0f, delegate (bool success) { });
                                achievementsdone[4] = true;
                                yield return new WaitForFixedUpdate();
                            }
                            if (totalamount >= 8000)
                            {
                                if (!achievementsdone[5])
                                {
                                    if (!ES2.Exists("CgkInZTQ-IIBEAIQCQ"))
                                    {
                                        StatisticsScript.AddAmountOfTrophiesCollected();
                                    }

                                    ES2.Save(true, "CgkInZTQ-IIBEAIQCQ");
                                    Social.ReportProgress("CgkInZTQ-IIBEAIQCQ", 100.0f, delegate (bool success) { });
                                    achievementsdone[5] = true;
                                    yield return new WaitForFixedUpdate();
                                }
                                if (totalamount >= 16000)
                                {
                                    if (!achievementsdone[6])
                                    {
                                        if (!ES2.Exists("CgkInZTQ-IIBEAIQCg"))
                                        {
                                            StatisticsScript.AddAmountOfTrophiesCollected();
                                        }

                                        ES2.Save(true, "CgkInZTQ-IIBEAIQCg");
                                        Social.ReportProgress("CgkInZTQ-IIBEAIQCg", 100.0f, delegate (bool success) { });
                                        achievementsdone[6] = true;
                                        yield return new WaitForFixedUpdate();
                                    }
                                    if (totalamount >= 30000)
                                    {
                                        if (!achievementsdone[7])
                                        {
                                            if (!ES2.Exists("CgkInZTQ-IIBEAIQCw"))
                                            {
                                                StatisticsScript.AddAmountOfTrophiesCollected();
                                            }

                                            ES2.Save(true, "CgkInZTQ-IIBEAIQCw");
                                            Social.ReportProgress("CgkInZTQ-IIBEAIQCw", 100.0f, delegate (bool success) { });
                                            achievementsdone[7] = true;
                                            yield return new WaitForFixedUpdate();
                                        }
                                        if (totalamount >= 50000)
                                        {
                                            if (!achievementsdone[8])
                                            {
                                                if (!ES2.Exists("CgkInZTQ-IIBEAIQDA"))
                                                {
                                                    StatisticsScript.AddAmountOfTrophiesCollected();
                                                }

                                                ES2.Save(true, "CgkInZTQ-IIBEAIQDA");
                                                Social.ReportProgress("CgkInZTQ-IIBEAIQDA", 100.0f, delegate (bool success) { });
                                                achievementsdone[8] = true;

                                                // Only the top heart tier starts the all-trophies
                                                // check, and it does so without yielding first.
                                                CheckIfAllTrophies();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void CheckCollections()
    {
        StartCoroutine(CheckingCollections());
    }

    /// <summary>
    /// Same nested pattern as the hearts check, applied to the stored CollectionsAmount: above 0,
    /// then 5, 10, 15 and 20 map to slots 9–13. A missing key leaves the count at 0, so nothing
    /// unlocks.
    /// </summary>
    private IEnumerator CheckingCollections()
    {
        int collections = 0;

        if (ES2.Exists("CollectionsAmount"))
        {
            collections = ES2.Load<int>("CollectionsAmount");
        }

        if (collections > 0)
        {
            if (!achievementsdone[9])
            {
                if (!ES2.Exists("CgkInZTQ-IIBEAIQDg"))
                {
                    StatisticsScript.AddAmountOfTrophiesCollected();
                }

                ES2.Save(true, "CgkInZTQ-IIBEAIQDg");
                Social.ReportProgress("CgkInZTQ-IIBEAIQDg", 100.0f, delegate (bool success) { });
                achievementsdone[9] = true;
                yield return new WaitForFixedUpdate();
            }
            if (collections >= 5)
            {
                if (!achievementsdone[10])
                {
                    if (!ES2.Exists("CgkInZTQ-IIBEAIQDw"))
                    {
                        StatisticsScript.AddAmountOfTrophiesCollected();
                    }

                    ES2.Save(true, "CgkInZTQ-IIBEAIQDw");
                    Social.ReportProgress("CgkInZTQ-IIBEAIQDw", 100.0f, delegate (bool success) { });
                    achievementsdone[10] = true;
                    yield return new WaitForFixedUpdate();
                }
                if (collections >= 10)
                {
                    if (!achievementsdone[11])
                    {
                        if (!ES2.Exists("CgkInZTQ-IIBEAIQEA"))
                        {
                            StatisticsScript.AddAmountOfTrophiesCollected();
                        }

                        ES2.Save(true, "CgkInZTQ-IIBEAIQEA");
                        Social.ReportProgress("CgkInZTQ-IIBEAIQEA", 100.0f, delegate (bool success) { });
                        achievementsdone[11] = true;
                        yield return new WaitForFixedUpdate();
                    }
                    if (collections >= 15)
                    {
                        if (!achievementsdone[12])
                        {
                            if (!ES2.Exists("CgkInZTQ-IIBEAIQEQ"))
                            {
                                StatisticsScript.AddAmountOfTrophiesCollected();
                            }

                            ES2.Save(true, "CgkInZTQ-IIBEAIQEQ");
                            Social.ReportProgress("CgkInZTQ-IIBEAIQEQ", 100.0f, delegate (bool success) { });
                            achievementsdone[12] = true;
                            yield return new WaitForFixedUpdate();
                        }
                        if (collections >= 20)
                        {
                            if (!achievementsdone[13])
                            {
                                if (!ES2.Exists("CgkInZTQ-IIBEAIQEg"))
                                {
                                    StatisticsScript.AddAmountOfTrophiesCollected();
                                }

                                ES2.Save(true, "CgkInZTQ-IIBEAIQEg");
                                Social.ReportProgress("CgkInZTQ-IIBEAIQEg", 100.0f, delegate (bool success) { });
                                achievementsdone[13] = true;
                                // The 20-collection tier is the only one here that starts the
                                // all-trophies check.
                                CheckIfAllTrophies();
                            }
                        }
                    }
                }
            }
        }
    }

    public void CheckFullCollections()
    {
        StartCoroutine(CheckingFullCollections());
    }

    /// <summary>
    /// Mirrors CheckingCollections for FullCollectionsAmount, with the same thresholds mapped to
    /// slots 14–18; a missing key again means nothing unlocks.
    /// </summary>
    private IEnumerator CheckingFullCollections()
    {
        int collections = 0;

        if (ES2.Exists("FullCollectionsAmount"))
        {
            collections = ES2.Load<int>("FullCollectionsAmount");
        }

        if (collections > 0)
        {
            if (!achievementsdone[14])
            {
                if (!ES2.Exists("CgkInZTQ-IIBEAIQEw"))
                {
                    StatisticsScript.AddAmountOfTrophiesCollected();
                }

                ES2.Save(true, "CgkInZTQ-IIBEAIQEw");
                Social.ReportProgress("CgkInZTQ-IIBEAIQEw", 100.0f, delegate (bool success) { });
                achievementsdone[14] = true;
                yield return new WaitForFixedUpdate();
            }
            if (collections >= 5)
            {
                if (!achievementsdone[15])
                {
                    if (!ES2.Exists("CgkInZTQ-IIBEAIQFA"))
                    {
                        StatisticsScript.AddAmountOfTrophiesCollected();
                    }

                    ES2.Save(true, "CgkInZTQ-IIBEAIQFA");
                    Social.ReportProgress("CgkInZTQ-IIBEAIQFA", 100.0f, delegate (bool success) { });
                    achievementsdone[15] = true;
                    yield return new WaitForFixedUpdate();
                }
                if (collections >= 10)
                {
                    if (!achievementsdone[16])
                    {
                        if (!ES2.Exists("CgkInZTQ-IIBEAIQFQ"))
                        {
                            StatisticsScript.AddAmountOfTrophiesCollected();
                        }

                        ES2.Save(true, "CgkInZTQ-IIBEAIQFQ");
                        Social.ReportProgress("CgkInZTQ-IIBEAIQFQ", 100.0f, delegate (bool success) { });
                        achievementsdone[16] = true;
                        yield return new WaitForFixedUpdate();
                    }
                    if (collections >= 15)
                    {
                        if (!achievementsdone[17])
                        {
                            if (!ES2.Exists("CgkInZTQ-IIBEAIQFg"))
                            {
                                StatisticsScript.AddAmountOfTrophiesCollected();
                            }

                            ES2.Save(true, "CgkInZTQ-IIBEAIQFg");
                            Social.ReportProgress("CgkInZTQ-IIBEAIQFg", 100.0f, delegate (bool success) { });
                            achievementsdone[17] = true;
                            yield return new WaitForFixedUpdate();
                        }
                        if (collections >= 20)
                        {
                            if (!achievementsdone[18])
                            {
                                if (!ES2.Exists("CgkInZTQ-IIBEAIQFw"))
                                {
                                    StatisticsScript.AddAmountOfTrophiesCollected();
                                }

                                ES2.Save(true, "CgkInZTQ-IIBEAIQFw");
                                Social.ReportProgress("CgkInZTQ-IIBEAIQFw", 100.0f, delegate (bool success) { });
                                achievementsdone[18] = true;
                                // Reaching slot 18 starts the all-trophies check.
                                CheckIfAllTrophies();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards the completion check to StatisticsScript only while slot 19 is unset in this
    /// session; the unlock itself happens in CompletedMinibearCollection.
    /// </summary>
    public void CheckMinibearCompletion()
    {
        if (!achievementsdone[19])
        {
            StatisticsScript.CheckMinibearCompletion();
        }
    }

    /// <summary>
    /// Unlike the other unlocks this has no achievementsdone guard, so each call saves and reports
    /// the achievement again and restarts the all-trophies check. The ES2 flag still limits the
    /// trophy counter to one increment.
    /// </summary>
    public void CompletedMinibearCollection()
    {
        if (!ES2.Exists("CgkInZTQ-IIBEAIQDQ"))
        {
            StatisticsScript.AddAmountOfTrophiesCollected();
        }

        ES2.Save(true, "CgkInZTQ-IIBEAIQDQ");
        Social.ReportProgress("CgkInZTQ-IIBEAIQDQ", 100.0f, delegate (bool success) { });

        achievementsdone[19] = true;


        CheckIfAllTrophies();
    }

    /// <summary>
    /// Runs synchronously with no yields, and does nothing unless a ClawAmount value exists in ES2.
    /// </summary>
    public void CheckClawAmountAchievement()
    {

        if (ES2.Exists("ClawAmount"))
        {
            int ClawAmount = ES2.Load<int>("ClawAmount");

            // Strictly greater than 1, so the first tier needs at least 2. A value of 3 unlocks
            // slot 20 but not slot 21, which needs 4 or more.
            if (ClawAmount > 1)
            {
                if (!achievementsdone[20])
                {
                    if (!ES2.Exists("CgkInZTQ-IIBEAIQGA"))
                    {
                        StatisticsScript.AddAmountOfTrophiesCollected();
                    }

                    ES2.Save(true, "CgkInZTQ-IIBEAIQGA");

                    Social.ReportProgress("CgkInZTQ-IIBEAIQGA", 100.0f, delegate (bool success) { });

                    achievementsdone[20] = true;
                }

                if (ClawAmount >= 4)
                {
                    if (!achievementsdone[21])
                    {
                        if (!ES2.Exists("CgkInZTQ-IIBEAIQGQ"))
                        {
                            StatisticsScript.AddAmountOfTrophiesCollected();
                        }

                        ES2.Save(true, "CgkInZTQ-IIBEAIQGQ");

                        Social.ReportProgress("CgkInZTQ-IIBEAIQGQ", 100.0f, delegate (bool success) { });

                        achievementsdone[21] = true;


                        // Only the second claw tier starts the all-trophies check.
                        CheckIfAllTrophies();
                    }
                }

            }

        }


    }

    /// <summary>
    /// Single-tier unlock for slot 22, guarded so that repeated calls in one session do nothing.
    /// </summary>
    public void CompletedNewMachine()
    {
        if (!achievementsdone[22])
        {
            if (!ES2.Exists("CgkInZTQ-IIBEAIQGg"))
            {
                StatisticsScript.AddAmountOfTrophiesCollected();
            }

            ES2.Save(true, "CgkInZTQ-IIBEAIQGg");

            Social.ReportProgress("CgkInZTQ-IIBEAIQGg", 100.0f, delegate (bool success) { });

            achievementsdone[22] = true;

            CheckIfAllTrophies();
        }


    }

    /// <summary>
    /// Called after each final-tier unlock. Several of these coroutines can run at once, and each
    /// reads the flags at the moment it tests them.
    /// </summary>
    public void CheckIfAllTrophies()
    {
        StartCoroutine(CheckingIfAllTrophies());
    }

    /// <summary>
    /// Grants slot 23 when slots 0 through 22 are all flagged in this session. Because the flags
    /// reset on restart, the grant needs every one of those 23 unlocks to have run again in the
    /// current session.
    /// </summary>
    private IEnumerator CheckingIfAllTrophies()
    {

        if (!achievementsdone[23])
        {
            bool all = true;

            // Stops at the first unset slot. For each set slot it waits one fixed update, so a
            // full pass takes 23 physics steps before the grant.
            for (int i = 0; i < 23; i++)
            {
                if (!achievementsdone[i])
                {
                    all = false;
                    break;
                }

                yield return new WaitForFixedUpdate();
            }

            if (all)
            {
                if (!ES2.Exists("CgkInZTQ-IIBEAIQGw"))
                {
                    StatisticsScript.AddAmountOfTrophiesCollected();
                }

                ES2.Save(true, "CgkInZTQ-IIBEAIQGw");

                Social.ReportProgress("CgkInZTQ-IIBEAIQGw", 100.0f, delegate (bool success) { });
                // Marking slot 23 makes later runs return at once at the guard above.
                achievementsdone[23] = true;
            }
        }
    }
}
