/*
 * Central audio helper that other scripts reach through the static instance. Every effect plays
 * only while MyAudioSettings.soundEffects is 1, background loops in awakeAudioSources follow
 * MyAudioSettings.background, and plane loops in PlaneAudioSources follow soundEffects. Awake
 * reloads the background setting, and Start waits 0.3 seconds before applying both settings and
 * setting the listener volume to 1.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

    public AudioSource[] awakeAudioSources;
    public AudioSource[] PlaneAudioSources;
    public AudioClip buttonClickSound;
    public AudioClip explosionSound;
    public AudioClip splashSound;
    public AudioClip collectSound;
    public AudioClip Gain_fuel;
    public AudioClip Gain_baloon;
    public AudioClip mission_complete;
    public AudioClip mission_failed;

    /// <summary>
    /// Set in Awake; if several PlaySound components exist, the last to wake wins.
    /// </summary>
    public static PlaySound instance;

    void Awake()
    {
        instance = this;
        if (PlayerPrefs.HasKey("BackgroundSound"))
        {
            MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
        }
    }

    // Use this for initialization
    void Start()
    {
        // Delays applying the settings so other components finish their own startup first.
        Invoke("startDelay", .3f);
    }
   

    void startDelay()
    {
        BgMusicCheck();
        PlaneSoundCheck();
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Looping plays the source's own clip and ignores clip and volume; otherwise the given clip is
    /// played as a one-shot, falling back to the source's clip, and nothing plays if neither
    /// exists.
    /// </summary>
    public static void PlayEffect(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (loop)
            {
                audioSrc.Play();
            }
            else
            {
                if (clip)
                {
                    audioSrc.PlayOneShot(clip, volume);
                }
                else
                {
                    if (audioSrc.clip)
                    {
                        audioSrc.PlayOneShot(audioSrc.clip, volume);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same as PlayEffect, offered under the one-shot name.
    /// </summary>
    public static void PlayOneShot(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
    {
        PlayEffect(audioSrc, clip, volume, loop);
    }

    /// <summary>
    /// Unity's AudioSource.PlayClipAtPoint plays the clip from a temporary source at the given
    /// position.
    /// </summary>
    public void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (clip)
            {
                AudioSource.PlayClipAtPoint(clip, position, volume);
            }
        }
    }

    /// <summary>
    /// Missing entries in the array are skipped; music plays when the setting is 1 and pauses
    /// otherwise.
    /// </summary>
    public void BgMusicCheck()
    {

        if (MyAudioSettings.background == 1)
        {
            for (int i = 0; i < awakeAudioSources.Length; i++)
            {
                if (awakeAudioSources[i])
                {
                    awakeAudioSources[i].Play();
                }
            }
        }
        else
        {
            for (int i = 0; i < awakeAudioSources.Length; i++)
            {
                if (awakeAudioSources[i])
                {
                    awakeAudioSources[i].Pause();
                }
            }
        }
    }
    /// <summary>
    /// Plane loops are treated as effects, so the sound effects setting starts or pauses them.
    /// </summary>
    public void PlaneSoundCheck()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            for (int i = 0; i < PlaneAudioSources.Length; i++)
            {
                if (PlaneAudioSources[i])
                {
                    PlaneAudioSources[i].Play();
                }
            }
        }
        else
        {
            for (int i = 0; i < PlaneAudioSources.Length; i++)
            {
                if (PlaneAudioSources[i])
                {
                    PlaneAudioSources[i].Pause();
                }
            }
        }
    }


    /// <summary>
    /// Pauses music regardless of the setting.
    /// </summary>
    public void PauseBgMusic()
    {
        for (int i = 0; i < awakeAudioSources.Length; i++)
        {
            if (awakeAudioSources[i])
            {
                awakeAudioSources[i].Pause();
            }
        }
    }
    public void PlayButtonSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (buttonClickSound)
            {
                // The volume argument is the setting itself, which is always 1 inside this check,
                // so effects play at full volume at this component's position.
                AudioSource.PlayClipAtPoint(buttonClickSound, transform.position,MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlayCrashSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (explosionSound)
            {
                AudioSource.PlayClipAtPoint(explosionSound, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlaysplashSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (splashSound)
            {
                AudioSource.PlayClipAtPoint(splashSound, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlayCollectSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (collectSound)
            {
                AudioSource.PlayClipAtPoint(collectSound, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlayFuelGainSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (Gain_fuel)
            {
                AudioSource.PlayClipAtPoint(Gain_fuel, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlayBaloonGainSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (Gain_baloon)
            {
                AudioSource.PlayClipAtPoint(Gain_baloon, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }

    public void PlayFailedSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (mission_failed)
            {
                AudioSource.PlayClipAtPoint(mission_failed, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }
    public void PlayCompleteSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            if (mission_complete)
            {
                AudioSource.PlayClipAtPoint(mission_complete, transform.position, MyAudioSettings.soundEffects);
            }
        }
    }
    /// <summary>
    /// Reloads both settings from PlayerPrefs, leaving a value unchanged when its key is missing.
    /// </summary>
    public void UpdateValuesFromPrefs()
    {
        if (PlayerPrefs.HasKey("BackgroundSound"))
        {
            MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
        }
        if (PlayerPrefs.HasKey("SFX"))
        {
            MyAudioSettings.soundEffects = PlayerPrefs.GetInt("SFX");
        }
    }
}
