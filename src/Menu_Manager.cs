/*
 * Drives the main menu scene: Awake uses Game_Manager.isLevelShow, set by the in-level menu and
 * next buttons, to open the level list directly, and Start sets the sound and music icons from
 * MyAudioSettings. Update makes Escape step back: it closes the level list or settings to the
 * menu, and otherwise toggles a quit dialogue. The level buttons hand a level number to
 * sliderMgr.enableSlider.
 */
using UnityEngine;

public class Menu_Manager : MonoBehaviour {

    public static bool showAdmobOnce = true;
    int c_level;
    bool isEscape;
    public GameObject menu;
    public GameObject quitDialogue;
    public GameObject levelsDialogue;
    public GameObject settingDialogue;
    /// <summary>
    /// Number of levels checked by Checkcurrentlevel and Unlocking; names run from "Level0" to
    /// "Level5".
    /// </summary>
    int t_level = 6;
    public GameObject soundOn;
    public GameObject soundOff;
    public GameObject musicOn;
    public GameObject musicOff;
    bool isSound = true;
    bool isMusic = true;
    public GameObject backToMenuBtn;
    public bool deletePrefs;

    /// <summary>
    /// Level numbers for the level1, level2 and level3 buttons; it needs at least three entries.
    /// </summary>
    public int[] all_Levels_Sr;

    public MouseOrbit mo;

    public static bool isRotateCamera;
    
    /// <summary>
    /// Written by Game_Manager's menu and next buttons with the level's build index.
    /// </summary>
    public static int levelForIndex;

    public GameObject loadingImage;
    // Use this for initialization
    void Awake()
    {
        Time.timeScale = 1;
        // The flag is cleared right away so a later load of the menu scene shows the main menu
        // again.
        if (Game_Manager.isLevelShow)
        {
            Game_Manager.isLevelShow = false;
            menu.SetActive(false);
            mo.enabled = false;
            levelsDialogue.SetActive(true);

            Checkcurrentlevel();
            // Camera rotation resumes 0.3 seconds after the level list opens.
            Invoke("movePlane", .3f);
        }
    }

    void Start()
    {
        isEscape = false;

        if (!PlayerPrefs.HasKey("Levels"))
        {
            PlayerPrefs.SetInt("Levels", 1);
        }
        Invoke("water", 2f);

        // Values other than 0 or 1 leave the icons as placed in the scene.
        if (MyAudioSettings.background == 1)
        {
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else if (MyAudioSettings.background == 0)
        {
            musicOff.SetActive(true);
            musicOn.SetActive(false);
            isMusic = false;
        }
        if (MyAudioSettings.soundEffects == 1)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (MyAudioSettings.soundEffects == 0)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            isSound = false;
        }
    }
    void movePlane()
    {
       CameraRotateFinal.isRotateCamera = true;
    }

    void water()
    {
        
    }

    void Update()
    {
        if (deletePrefs)
        {
            PlayerPrefs.DeleteAll();
        }

        
        // Escape is ignored while the loading image is shown.
        if (Input.GetKeyDown(KeyCode.Escape) && !loadingImage.gameObject.activeInHierarchy)
        {
            // isEscape is true only while the quit dialogue is open; the levels and settings
            // branches set it back to false so the next Escape opens the quit dialogue.
            isEscape = !isEscape;
            if (isEscape)
            {
                
                if (levelsDialogue.activeInHierarchy)
                {
                  
                    CameraRotateFinal.isRotateCamera = true;
                    levelsDialogue.SetActive(false);
                    menu.SetActive(true);
                    isEscape = false;
                    ScrollRectSnap.OnNextIndex = false;
                }
                else if (settingDialogue.activeInHierarchy )
                {
                    settingDialogue.SetActive(false);
                    menu.SetActive(true);
                    isEscape = false;
                }

                else
                {
                    // Neither dialogue is open, so Escape asks to quit; pressing it again flips
                    // isEscape back and closes the quit dialogue.
                    menu.SetActive(false);
                    quitDialogue.SetActive(true);
                }
            }
            else
            {
                quitDialogue.SetActive(false);
                menu.SetActive(true);
            }
        }
        
    }
    public void play()
    {
       
        PlaySound.instance.PlayButtonSound();
        CameraRotateFinal.isRotateCamera = false;
        mo.enabled = false;
        menu.SetActive(false);
        levelsDialogue.SetActive(true);
        backToMenuBtn.SetActive(true);
        ScrollRectSnap.OnNextIndex = false;
    }

    public void more()
    {
        PlaySound.instance.PlayButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void rateus()
    {
        PlaySound.instance.PlayButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.airplaneflight");
    }

    public void fbShare()
    {
        PlaySound.instance.PlayButtonSound();

    }

    public void setting()
    {
        PlaySound.instance.PlayButtonSound();

        menu.SetActive(false);
        settingDialogue.SetActive(true); 

    }
    /// <summary>
    /// Returns from the level list or settings; isEscape is cleared so the next Escape opens the
    /// quit dialogue.
    /// </summary>
    public void backToMenu()
    {
        isRotateCamera = true;
        CameraRotateFinal.isRotateCamera = true;
        isEscape = false;
        menu.SetActive(true);
        levelsDialogue.SetActive(false);
        settingDialogue.SetActive(false);
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Clears isEscape so the next Escape reopens the quit dialogue.
    /// </summary>
    public void noButton()
    {
        isEscape = false;
        menu.SetActive(true);
        quitDialogue.SetActive(false);
        PlaySound.instance.PlayButtonSound();
    }
    public void yesButton()
    {
        PlaySound.instance.PlayButtonSound();
        Application.Quit();
    }
    public void startLevel()
    {
        PlaySound.instance.PlayButtonSound();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);


    }


    /// <summary>
    /// Only flips the local flag and icons; the saved setting is changed by MenuSound_click.
    /// </summary>
    public void sound()
    {
        isSound = !isSound;
        if (isSound)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
    }
    public void music()
    {
        isMusic = !isMusic;
        if (isMusic)
        {
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else
        {
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }

    }

    /// <summary>
    /// status true stores 1, since the toggle writes 1 minus the value set just before.
    /// </summary>
    public void MenuSound_click(bool status)
    {

        soundOff.SetActive(!status);
        soundOn.SetActive(status);

        if (status)
        {

            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        else
        {
            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }

        // Applies the new value to the plane loops at once.
        PlaySound.instance.PlaneSoundCheck();
    }

    public void MenuMusic_click(bool status)
    {
        musicOff.SetActive(!status);
        musicOn.SetActive(status);
        if (status)
        {
            // music is on
            MyAudioSettings.background = 0;
            // Same pattern as sound: status true stores 1 for background music.
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        else
        {
            // music is off
            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }

        // Plays or pauses background music to match the saved value.
        PlaySound.instance.BgMusicCheck();
    }

    public void level1()
    {
        PlaySound.instance.PlayButtonSound();
        // Button levels come from all_Levels_Sr, so the inspector decides which level each button
        // starts.
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(all_Levels_Sr[0]);
    }
    public void level2()
    {
        PlaySound.instance.PlayButtonSound();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(all_Levels_Sr[1]);
    }
    public void level3()
    {
        PlaySound.instance.PlayButtonSound();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(all_Levels_Sr[2]);
    }

    void Checkcurrentlevel()
    {
        for (int i = 0; i < t_level; i++)
        {
            // When the loaded scene is named "Level" + i, the next level is unlocked, e.g.
            // "Level3" stores 1 under "Level4".
            if (Application.loadedLevelName == ("Level" + i))
            {
                c_level = i;
                Unlocking();
            }
        }
    }

    void Unlocking()
    {
        int nextLevel = c_level + 1;
        // "Level5" has no next level within t_level, so nothing is written.
        if (nextLevel < t_level)
        {
            PlayerPrefs.SetInt("Level" + nextLevel, 1);
        }
    }
}
