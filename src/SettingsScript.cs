/*
 * Keeps the music, sound and vibration switches, restores each in Start from its ES2 key (on when
 * ES2.Exists finds no key) and applies it. Each Set method passes a volume of 0 or 100 to the
 * audio component on the same GameObject, shows or hides the first child of the matching button as
 * the on marker, and saves the flag back under the same key. The toggling methods flip a flag and
 * rerun its Set method, so the marker, the audio and the stored value change together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    public float MusicVolume;
    public Button MusicButton;
    public Text MusicVolumeAmountText;
    public float SoundVolume;
    public Button SoundButton;
    public Text SoundVolumeAmountText;

    public Button VibrationButton;

    public GameObject ContactScreen;

    private bool MusicOn = true;
    private bool SoundOn = true;
    public bool VibrationOn = true;
    /// <summary>
    /// Taken from the same GameObject in Awake, so it is ready before Start calls
    /// OpenContactScreen.
    /// </summary>
    private GAMEMANAGER GAMEMANAGER;

    private bool PlayPopTest;

    // Use this for initialization
    private void Awake()
    {
        GAMEMANAGER = GetComponent<GAMEMANAGER>();
    }

    private void Start()
    {
        // The contact screen starts hidden; passing false makes no GAMEMANAGER call.
        OpenContactScreen(false);
        if (ES2.Exists("MusicOn"))
        {
            MusicOn = ES2.Load<bool>("MusicOn");
        }
        else
        {
            MusicOn = true;
        }

        SetMusic();

        if (ES2.Exists("SoundOn"))
        {
            SoundOn = ES2.Load<bool>("SoundOn");
        }
        else
        {
            SoundOn = true;
        }

        SetSound();

        if (ES2.Exists("VibrationOn"))
        {
            VibrationOn = ES2.Load<bool>("VibrationOn");
        }
        else
        {
            VibrationOn = true;
        }

        SetVibration();
    }

    public void Vibrate(int length)
    {
        StartCoroutine(Vibrating(length));
    }

    /// <summary>
    /// Vibrates once per count with a 0.1 s real-time gap, so Vibrate(3) gives three pulses over
    /// about 0.3 s regardless of time scale; a length of 0 or less does nothing.
    /// </summary>
    private IEnumerator Vibrating(int length)
    {
        var count = length;
        while (count > 0)
        {
            Handheld.Vibrate();
            count--;
            yield return new WaitForSecondsRealtime(0.1f);
        }
    }

    private void SetVibration()
    {
        VibrationButton.transform.GetChild(0).gameObject.SetActive(VibrationOn);
        ES2.Save(VibrationOn, "VibrationOn");
    }

    private void SetMusic()
    {
        if (MusicOn)
        {
            MusicVolume = 100;
            // MusicVolume keeps the 0 or 100 value here, while the component may rescale it, as
            // SoundEffectScript does by dividing by 100.
            GetComponent<MusicScript>().SetVolume(100);
        }
        else
        {
            MusicVolume = 0;
            GetComponent<MusicScript>().SetVolume(0);
        }

        MusicButton.transform.GetChild(0).gameObject.SetActive(MusicOn);
        ES2.Save(MusicOn, "MusicOn");
    }

    private void SetSound()
    {
        if (SoundOn)
        {
            SoundVolume = 100;
            GetComponent<SoundEffectScript>().SetVolume(100);
        }
        else
        {
            SoundVolume = 0;
            GetComponent<SoundEffectScript>().SetVolume(0);
        }

        SoundButton.transform.GetChild(0).gameObject.SetActive(SoundOn);
        ES2.Save(SoundOn, "SoundOn");
    }

    public void MusicToggling()
    {
        MusicOn = !MusicOn;
        SetMusic();
    }

    private void SetPopTest()
    {
        PlayPopTest = true;
    }

    public void SoundToggling()
    {
        SoundOn = !SoundOn;
        SetSound();
    }

    public void VibrationToggling()
    {
        VibrationToggling(false);
    }

    public void VibrationToggling(bool start)
    {
        // Only switching on gives an immediate single pulse; the start argument does not affect
        // the result.
        VibrationOn = !VibrationOn;
        if (VibrationOn)
        {
            Vibrate(1);
        }

        SetVibration();
    }

    public void OpenContactScreen(bool open)
    {
        ContactScreen.SetActive(open);
        if (open)
        {
            // Opening the contact screen also calls GAMEMANAGER.OpenSettingsScreen(false); closing
            // it leaves that screen alone.
            GAMEMANAGER.OpenSettingsScreen(false);
        }
    }

    public void LinkToWebsite()
    {
        Application.OpenURL("http://www.studio.example/");
    }

    public void LinkToWebsiteMail()
    {
        Application.OpenURL("http://studio.example/help.html");
    }
}
