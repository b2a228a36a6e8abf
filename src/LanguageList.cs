/*
 * Builds the language picker by keeping the first child as a template and cloning it into nine
 * options, each set up by its index. A chosen language is forwarded to LanguageScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageList : MonoBehaviour
{
    public LanguageScript LanguageScript;

    public void Setup()
    {
        for (int i = transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        int Amount = 9;

        for (int i = 0; i < Amount; i++)
        {
            if(i != 0)
            {
                GameObject go = Instantiate(transform.GetChild(0).gameObject, transform);
                go.SetActive(true);
            }

            transform.GetChild(i).GetComponent<LanguageOption>().Setup(i);
        }
    }

    public void SetLanguage(SystemLanguage language)
    {
        LanguageScript.SetLanguage(language);
    }
}
