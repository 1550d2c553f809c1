using UnityEngine;

/// <summary>
/// Keeps the music and effects flags (1 on, 0 off) in static fields and saves them to PlayerPrefs.
/// </summary>
public class MyAudioSettings : MonoBehaviour 
{
	public static int background = 1;
	public static int soundEffects = 1;
	
	void Awake()
	{
        // Audio stays silent while the saved values load, then is turned back up.
        AudioListener.volume = 0;
		// We start of by getting the values from our PlayerPrefs
        if (PlayerPrefs.HasKey("SFX"))
        {
            soundEffects = PlayerPrefs.GetInt("SFX");
        }

		if(PlayerPrefs.HasKey("BackgroundSound"))
        {
            background = PlayerPrefs.GetInt("BackgroundSound");
        }

        AudioListener.volume = 1;
	}



   

	// static functions..
	// This function is meant for making a change in the SoundEffect settings live without having to restart the scene.
	public static int ToggleSaveSoundEffectsSettings()
	{
		// toggle soundeffects;
		PlayerPrefs.SetInt("SFX", 1 - soundEffects);
		// Written to disk at once so the setting survives a sudden quit.
		PlayerPrefs.Save();
		// Returns the stored value so callers write the static field from PlayerPrefs.
		return PlayerPrefs.GetInt("SFX");
	}
	
	// This function is meant for making a change in the Background settings live without having to restart the scene.
	public static int ToggleSaveBackgroundSoundSettings()
	{
		// toggle background
		PlayerPrefs.SetInt("BackgroundSound", 1 - background);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("BackgroundSound");
	}
}
