/*
 * Plays effects chosen by the AudioClips enum on pooled AudioSources. PlayAudioClip maps the enum
 * to a clip, takes an object from AudioPool, plays the clip at SoundVolume and deactivates the
 * object once the clip's length has passed. SettingsScript sets the volume through SetVolume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundEffectScript : MonoBehaviour
{
    public ObjectPoolCreator AudioPool;

    public enum AudioClips
    {
        ReceiveHearts,
        CatchItem,
        OpenEgg,
        RemoveHearts,
        Click,
        Claw
    }

    public AudioClip ReceiveHeartsClip;
    public AudioClip CatchItemClip;
    public AudioClip OpenEggClip;
    public AudioClip RemoveHeartsClip;
    public AudioClip ClickClip;
    public AudioClip ClawClip;

    public float SoundVolume = 100f;
    private SettingsScript SettingsScript;

    // Use this for initialization
    private void Awake()
    {
        SettingsScript = GetComponent<SettingsScript>();
    }

    public void PlayAudioClip(AudioClips audioclip)
    {
        StartCoroutine(PlayingClip(GetAudioClip(audioclip)));
    }

    private IEnumerator PlayingClip(AudioClip clip)
    {
        var audioSourceObject = AudioPool.GetObjectFromThisPool();
        // If the pool hands back null, the effect is skipped without sound.
        if (audioSourceObject != null)
        {
            var audioSource = audioSourceObject.GetComponent<AudioSource>();
            audioSource.volume = SoundVolume;
            audioSource.clip = clip;
            audioSource.Play();
            // Waits in real time, so the source is freed after the clip length even when the time
            // scale is slowed or zero.
            yield return new WaitForSecondsRealtime(audioSource.clip.length);
            audioSource.gameObject.SetActive(false);
        }
    }

    public void SetVolume(int volume)
    {
        // Converts a 0–100 setting to AudioSource's 0–1 range: 100 gives 1 and 0 gives 0.
        SoundVolume = volume / 100f;
    }

    /// <summary>
    /// An enum value with no case returns null.
    /// </summary>
    private AudioClip GetAudioClip(AudioClips audioclip)
    {
        AudioClip clip = null;

        switch (audioclip)
        {
            case AudioClips.ReceiveHearts:
                clip = ReceiveHeartsClip;
                break;
            case AudioClips.CatchItem:
                clip = CatchItemClip;
                break;
            case AudioClips.OpenEgg:
                clip = OpenEggClip;
                break;
            case AudioClips.RemoveHearts:
                clip = RemoveHeartsClip;
                break;
            case AudioClips.Click:
                clip = ClickClip;
                break;
            case AudioClips.Claw:
                clip = ClawClip;
                break;
        }

        return clip;
    }
}
