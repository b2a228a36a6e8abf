/*
 * Builds a vertical list of achievement labels under this object and tints each label's icon white
 * once its achievement is recorded as done. SetAchievementList rebuilds the children from names
 * supplied by LanguageScript, cloning the first child as a template, then places them with
 * OrderChildren. On every enable, icons are tinted from the flags already held, then a coroutine
 * tests saved keys through ES2 and tints again. Flags and children share one index, so flag i
 * belongs to child i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsList : MonoBehaviour
{

	public LanguageScript LanguageScript;
    public string[] achievementsname;
    public bool[] achievementscompleted;

    /// <summary>
    /// Layout values read by OrderChildren: horizontal position, top offset and row spacing.
    /// </summary>
    public float WidthOffset = 50;
    public float HeightOffset = 50;
    public float HeightBetween = 10;

    void SetList()
    {
        // Replaces the flags with 24 false entries, matching the highest index 23 set in
        // LoadingAchievements.
        achievementscompleted = new bool[24];
        achievementsname = LanguageScript.GetAchievementName();
    }

    void OnEnable()
    {
        // This first pass shows flags from earlier loads at once; the coroutine started next
        // repeats it after reading saved keys.
        CheckCompletedList();
        LoadAchievements();
    }

    void CheckCompletedList()
    {
        // Needs a child at each flag index whose own first child has an Image; icons are only
        // turned white here, never turned back.
        for (int i = 0; i < achievementscompleted.Length; i++)
        {
            if (achievementscompleted[i])
            {
                if (transform.GetChild(i).GetChild(0).GetComponent<Image>().color != Color.white)
                {
                    transform.GetChild(i).GetChild(0).GetComponent<Image>().color = Color.white;
                }
            }
        }
    }

    public void LoadAchievements()
    {
        StartCoroutine(LoadingAchievements());
    }

    IEnumerator LoadingAchievements()
    {
        // Each WaitForFixedUpdate spreads the key checks over separate fixed steps instead of one
        // frame.
        yield return new WaitForFixedUpdate();
            //section0
            if (ES2.Exists("CgkInZTQ-IIBEAIQAg"))
            {
                // Each deeper key counts only when every key above it exists, so flags 0 to 8 fill
                // in order and stop at the first missing key; no flag is cleared here.
                achievementscompleted[0] = true;
                if (ES2.Exists("CgkInZTQ-IIBEAIQAw"))
                {
                    achievementscompleted[1] = true;
                    if (ES2.Exists("CgkInZTQ-IIBEAIQBA"))
                    {
                        achievementscompleted[2] = true;
                        if (ES2.Exists("CgkInZTQ-IIBEAIQBQ"))
                        {
                            achievementscompleted[3] = true;
                            if (ES2.Exists("CgkInZTQ-IIBEAIQBg"))
                            {
                                achievementscompleted[4] = true;
                                if (ES2.Exists("CgkInZTQ-IIBEAIQCQ"))
                                {
                                    achievementscompleted[5] = true;
                                    if (ES2.Exists("CgkInZTQ-IIBEAIQCg"))
                                    {
                                        achievementscompleted[6] = true;
                                        if (ES2.Exists("CgkInZTQ-IIBEAIQCw"))
                                        {
                                            achievementscompleted[7] = true;
                                            if (ES2.Exists("CgkInZTQ-IIBEAIQDA"))
                                            {
                                                achievementscompleted[8] = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        yield return new WaitForFixedUpdate();
            //section1
            if (ES2.Exists("CgkInZTQ-IIBEAIQDg"))
            {
                achievementscompleted[9] = true;
                if (ES2.Exists("CgkInZTQ-IIBEAIQDw"))
                {
                    achievementscompleted[10] = true;
                    if (ES2.Exists("CgkInZTQ-IIBEAIQEA"))
                    {
                        achievementscompleted[11] = true;
                        if (ES2.Exists("CgkInZTQ-IIBEAIQEQ"))
                        {
                            achievementscompleted[12] = true;
                            if (ES2.Exists("CgkInZTQ-IIBEAIQEg"))
                            {
                                achievementscompleted[13] = true;
                            }
                        }
                    }
                }

                // This second chain sits inside the test for flag 9, so flags 14 to 18 need that
                // key but not flags 10 to 13.
                if (ES2.Exists("CgkInZTQ-IIBEAIQEw"))
                {
                    achievementscompleted[14] = true;
                    if (ES2.Exists("CgkInZTQ-IIBEAIQFA"))
                    {
                        achievementscompleted[15] = true;
                        if (ES2.Exists("CgkInZTQ-IIBEAIQFQ"))
                        {
                            achievementscompleted[16] = true;
                            if (ES2.Exists("CgkInZTQ-IIBEAIQFg"))
                            {
                                achievementscompleted[17] = true;
                                if (ES2.Exists("CgkInZTQ-IIBEAIQFw"))
                                {
                                    achievementscompleted[18] = true;
                                }
                            }
                        }
                    }
                }
            }
        yield return new WaitForFixedUpdate();
            //section2
            if (ES2.Exists("CgkInZTQ-IIBEAIQDQ"))
            {
                achievementscompleted[19] = true;
            }
        // These five checks are independent of each other and of the earlier chains.
        if (ES2.Exists("CgkInZTQ-IIBEAIQGA"))
            {
                achievementscompleted[20] = true;
            }
        if (ES2.Exists("CgkInZTQ-IIBEAIQGQ"))
            {
                achievementscompleted[21] = true;
            }
        if (ES2.Exists("CgkInZTQ-IIBEAIQGg"))
            {
                achievementscompleted[22] = true;
            }
        if (ES2.Exists("CgkInZTQ-IIBEAIQGw"))
            {
                achievementscompleted[23] = true;
            }

        yield return new WaitForFixedUpdate();
        // Runs after all flags are read so newly found achievements get their white icon.
        CheckCompletedList();
    }

    public void SetAchievementList()
    {
        SetList();
        // Counts down and stops at index 1 so child 0 survives as the template; DestroyImmediate
        // removes children at once, so GetChild(0) and childCount below see the trimmed list.
        for (int i = transform.childCount-1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
        // Needs at least one child; the first name reuses it rather than cloning.
        GameObject Go = transform.GetChild(0).gameObject;
        for (int i = 0; i < achievementsname.Length; i++)
        {
            if(i != 0)
            {
                // Clones are parented to this transform and appended after existing children, so
                // child i ends up holding name i.
                Go = Instantiate(transform.GetChild(0).gameObject, transform);
            }
            Go.GetComponent<Text>().text = achievementsname[i];
			// Chinese, Korean and Japanese share the Japanese font; every other language uses
			// Geometric.
			if (LanguageScript.Language == SystemLanguage.Chinese || LanguageScript.Language == SystemLanguage.Korean || LanguageScript.Language == SystemLanguage.Japanese)
			{
				Go.GetComponent<Text>().font = LanguageScript.Japanese;
			}
			else
			{
				Go.GetComponent<Text>().font = LanguageScript.Geometric;
			}
        }
        OrderChildren();
    }

    public void OrderChildren()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // With the defaults 50, 50 and 10, child 3 is placed at (50, -80, 0), each row 10
            // units below the last.
            transform.GetChild(i).localPosition = new Vector3(WidthOffset, -HeightOffset- HeightBetween*i,0);
        }
    }

}
