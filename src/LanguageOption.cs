/*
 * Represents one entry in the language picker. Setup maps an index to a SystemLanguage and loads
 * the matching flag sprite, and Choose sends that language up to the parent LanguageList.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageOption : MonoBehaviour
{
    public SystemLanguage Language;
    public Image FlagImage;

    public void Choose()
    {
        GetComponentInParent<LanguageList>().SetLanguage(Language);
    }

    public void Setup(int index)
    {
        // The index order matches LanguageList's nine slots, from 0 for English to 8 for Chinese.
        // Any other index leaves Language unchanged.
        switch (index)
        {
            case 0:
                Language = SystemLanguage.English;
                break;
            case 1:
                Language = SystemLanguage.Dutch;
                break;
            case 2:
                Language = SystemLanguage.German;
                break;
            case 3:
                Language = SystemLanguage.French;
                break;
            case 4:
                Language = SystemLanguage.Spanish;
                break;
            case 5:
                Language = SystemLanguage.Italian;
                break;
            case 6:
                Language = SystemLanguage.Japanese;
                break;
            case 7:
                Language = SystemLanguage.Korean;
                break;
            case 8:
                Language = SystemLanguage.Chinese;
                break;
        }

        // The flag is found under Resources by enum name, for example SPRITES/Languages/Dutch for
        // index 1.
        FlagImage.sprite = Resources.Load<Sprite>("SPRITES/Languages/" + Language.ToString());
    }
}
