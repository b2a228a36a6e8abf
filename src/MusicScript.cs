using UnityEngine;

public class MusicScript : MonoBehaviour
{
    public AudioSource AudioSource;

    /// <summary>
    /// Takes 0 to 100, as the settings store it; for example 100 gives a volume of 1.0.
    /// </summary>
    public void SetVolume(int volume)
    {
        AudioSource.volume = volume / 100f;
    }
}
