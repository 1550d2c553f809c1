/*
 * Runs one level from start to result: Start resets the static flags shared with other scripts and
 * schedules timed jobs, Update reacts each frame to those flags (pause via Escape, a refill
 * request, completion, failure), and once a second countScore and changeFuelImage refresh the
 * score, test the win conditions and drain fuel. A level is won when no coin-tagged object
 * remains, when the land-tagged object is gone if isCompleteOnLand is set, or when the balloon
 * total reaches 7000. Completion and failure each run once behind their own guard flags, hide the
 * HUD, and show their dialogue after a 1.4 second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;



public class Game_Manager : MonoBehaviour {


    public GameObject levelcomplete;
    public GameObject crashsound;
    public GameObject levelfail;
    public GameObject aircraft_obj;
    public GameObject aircraft_foot1, aircraft_foot2, aircraft_shadow;

    /// <summary>
    /// Static so other scripts can end the level by setting it; countScore and LandingDone also set
    /// it. Start clears it because statics keep their value across scene loads.
    /// </summary>
    public static bool isComplete;
    /// <summary>
    /// Guards the completion branch in Update so it runs once per level; Start sets it back to
    /// true.
    /// </summary>
    bool isCompleteOnce = false;
    /// <summary>
    /// Read by the menu scene to open its level list directly; onMenuClick and onNextClick set it.
    /// </summary>
    public static bool isLevelShow;
    public static bool isFailed;

    int currentLevelNumber;
    public int thisLevelNumber;

    /// <summary>
    /// When set, the level ends on landing (the land-tagged object disappearing) instead of on
    /// collecting every coin.
    /// </summary>
    public bool isCompleteOnLand = false;
    /// <summary>
    /// Turns on balloon scoring: Start then allocates baloon_score and sets
    /// HeliController.is_baloon.
    /// </summary>
    public bool isBaloon_used = false;

    public GameObject gamePlay;
    public GameObject pauseDialogue;
    public GameObject completeDialogue;
    public int menuLevelNumber = 1;
    public GameObject[] stars_reward;
    Text earnedScore;
    public GameObject failedDialogue;
    public GameObject radarCamera;
    public GameObject mainCamera;
    public GameObject CameraOnComplete;
    public GameObject scoreObj;
    Text scoreText;
    public GameObject singleJoystick;

    /// <summary>
    /// Static so other scripts can change it; countScore copies it to scoreText only when it
    /// differs from currentScore.
    /// </summary>
    public static int score = 0;
    int currentScore;
    /// <summary>
    /// Three balloon counters weighted 500, 700 and 900 in the balloon total; null unless
    /// isBaloon_used.
    /// </summary>
    public static int[] baloon_score;

    public GameObject explosionPrefab;
    public GameObject splashPrefab;


    public GameObject[] fuel;
    public bool isTimeBased = false;
    public GameObject fuelSlider_obj;
    Slider fuelSlider;
    public GameObject fuelText;



    //------------------ water plain ---------------
    public GameObject waterplain_obj,waterplain_obj2;

    Rigidbody rigid;



    public Animator fuelAnimation;
    public AudioSource fuelSound;

    public static bool isPause;

    bool isFailedOnce=true;
    bool onFailedCallOnce = true;
    /// <summary>
    /// Coin count used for the star thresholds in levels 4 and 5; half of it (6) splits one star
    /// from two.
    /// </summary>
    int totalRings=12;
    public static bool isThrotle;
    bool isConsumeFuel;
    /// <summary>
    /// Full fuel amount and the slider's max; changeFuelImage removes 0.1 per second, so the
    /// default 60 lasts 600 seconds once draining starts.
    /// </summary>
    public float counter=60;
    bool isActiveOnce = true;
    // Use this for initialization
    void Start()
    {

        // Restores normal time, since pause, failure and fuel loss leave timeScale at 0.
        Time.timeScale = 1;
        isPause = false;
        isLevelShow = false;
        isThrotle = false;

        isFailed = false;
        isFailedOnce = true;
        isComplete = false;
        isCompleteOnce = true;
        onFailedCallOnce = true;
		
        if (isBaloon_used)
        {
            HeliController.is_baloon = true;
            baloon_score = new int[3];
        }
		
        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);


        if (isTimeBased)
        {
            fuel[0].SetActive(true);
        }

        // The aircraft rigidbody and score text are fetched one second in and the second water
        // plane appears at three seconds; the score and fuel timers also start at one second.
        Invoke("aircraftRig", 1f);
        Invoke("waterPlaneActive", 3f);
        InvokeRepeating("countScore", 1f, 1f);

        // maxValue matches counter so value / counter in changeFuelImage is the fraction of fuel
        // left.
        fuelSlider = fuelSlider_obj.GetComponent<Slider>();
        fuelSlider.maxValue = counter;


        InvokeRepeating("changeFuelImage", 1f, 1f);

    }
    void L_unlock()
    {
        // Each frame, once no coin-tagged object remains, stores Menu_Manager.levelForIndex under
        // the key "ul".
        if (GameObject.FindGameObjectWithTag("coin") == null)
        {
            PlayerPrefs.SetInt("ul", Menu_Manager.levelForIndex);
        }
    }
    void aircraftRig()
    {
        // rigid and scoreText stay null until this runs, so the failure, fuel and score code that
        // uses them depends on this call.
        rigid = aircraft_obj.GetComponent<Rigidbody>();
        scoreText = scoreObj.GetComponent<Text>();
        waterplain_obj.SetActive(true);
    }

    void waterPlaneActive()
    {

        waterplain_obj2.SetActive(true);
    }
    
    // Update is called once per frame
    void Update() {
        L_unlock();

        // HeliController raises refill; clearing it after topping up makes each request refill
        // once.
        if (HeliController.refill)
        {
            refill_fuel();
            HeliController.refill = false;
        }
        // Escape toggles pause only during play; once the level is complete or failed the key is
        // ignored.
        if (Input.GetKeyDown(KeyCode.Escape) && !isComplete && !isFailed)
        {
            isPause = !isPause;
            if (isPause)
            {
                // timeScale 0 stops physics and scaled Invoke timers while the pause dialogue is
                // up.
                Time.timeScale = 0;

                pauseDialogue.SetActive(true);
                gamePlay.SetActive(false);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                singleJoystick.SetActive(false);
                radarCamera.SetActive(false);
            }
            else
            {
                Time.timeScale = 1;
                pauseDialogue.SetActive(false);
                gamePlay.SetActive(true);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                singleJoystick.SetActive(true);
                radarCamera.SetActive(true);
            }
        }

        if (isComplete && isCompleteOnce)
        {
            isCompleteOnce = false;

            // Detaching the completion camera keeps it in place while the aircraft moves on; it
            // then takes over from the main camera.
            CameraOnComplete.transform.parent = null;
            mainCamera.GetComponent<Camera>().enabled = false;
            CameraOnComplete.GetComponent<Camera>().enabled = true;

            gamePlay.SetActive(false);
            singleJoystick.SetActive(false);
            radarCamera.SetActive(false);

            fuelSound.mute = true;

            PlaySound.instance.PlayCompleteSound();
            // The completion dialogue and reward appear 1.4 seconds after the completion sound.
            Invoke("missionCompleted", 1.4f);
        }


        // ------------------ if plane is failed -------------
        if (isFailed && !isPause && isFailedOnce && !isComplete)
        {
            // Failure is handled only while not paused and never after completion; clearing
            // isFailedOnce makes it run once.
            crashsound.SetActive(true);
            isFailedOnce = false;
            gamePlay.SetActive(false);
            singleJoystick.SetActive(false);
            radarCamera.SetActive(false);
            fuelSound.mute = true;


            // A second guard around the crash effects; Start resets both.
            if (onFailedCallOnce)
            {
                onFailedCallOnce = false;
                // Camera follow stops so the view stays at the crash site.
                mainCamera.GetComponent<SmoothFollowBB>().enabled = false;
                // On land the rigidbody is held in X and Y and an explosion spawns 1 unit above
                // the aircraft; in water a splash spawns 3.8 units above and the feet, body and
                // camera-helper colliders and the shadow are switched off.
                if (!collisionDetect.isWaterDetected)
                {
                    // The first assignment replaces any earlier constraints; the second adds the Y
                    // freeze to it.
                    rigid.constraints = RigidbodyConstraints.FreezePositionX;
                    rigid.constraints |= RigidbodyConstraints.FreezePositionY;


                    PlaySound.instance.PlayCrashSound();
                    Instantiate(explosionPrefab, aircraft_obj.transform.position + new Vector3(0, 1f, 0), transform.rotation);
                }
                else
                {

                    PlaySound.instance.PlaysplashSound();


                    Instantiate(splashPrefab, aircraft_obj.transform.position + new Vector3(0, 3.8f, 0), transform.rotation);
                    aircraft_foot1.GetComponent<CapsuleCollider>().enabled = false;
                    aircraft_foot2.GetComponent<CapsuleCollider>().enabled = false;
                    aircraft_obj.GetComponent<BoxCollider>().enabled = false;
                    aircraft_obj.transform.FindChild("CamHelper").GetComponent<BoxCollider>().enabled = false;
                    aircraft_shadow.SetActive(false);
                }
                Invoke("failedSoundEffect", 1.4f);
            }
        }
        // --------------------------------------------------
    }
    void failedSoundEffect()
    {
        // Resetting the water flag here keeps it from carrying over to the next failure.
        collisionDetect.isWaterDetected = false;
        failedDialogue.SetActive(true);
		levelfail.SetActive(true);
        AdsManager.Instanse.showAd();
        PlaySound.instance.PlayFailedSound();

        // Time stops 0.8 seconds later so the failure sound and dialogue start before everything
        // freezes.
        Invoke("timeScaleZero", .8f);
    }
    /// <summary>
    /// Out-of-fuel ending near land: freezes the aircraft fully, shows the failed dialogue and
    /// stops time a second later; it does not set isFailed.
    /// </summary>
    void fuelEnd()
    {
        gamePlay.SetActive(false);
        failedDialogue.SetActive(true);
        singleJoystick.SetActive(false);
        radarCamera.SetActive(false);

        rigid.constraints = RigidbodyConstraints.FreezeAll;
        fuelSound.mute = true;


        PlaySound.instance.PlayFailedSound();
        Invoke("timeScaleZero", 1f);
    }
    void missionCompleted()
    {
		levelcomplete.SetActive(true);
        completeDialogue.SetActive(true);
        AdsManager.Instanse.showAd();
        // thisLevelNumber holds the build index when countScore or LandingDone set isComplete;
        // otherwise its inspector value picks the reward.
        onMissionComplete(thisLevelNumber);
    }
   
    /// <summary>
    /// Scaled Invoke timers don't advance at 0, so no later invoke on this component fires until a
    /// button restores timeScale.
    /// </summary>
    void timeScaleZero()
    {
        Time.timeScale = 0;

    }
    void onMissionComplete(int thisLevel)
    {
        // GameObject.Find only finds active objects, so this relies on missionCompleted enabling
        // the completion dialogue first.
        earnedScore = GameObject.Find("CashEarned").GetComponent<Text>();
        int coinCount = GameObject.FindGameObjectsWithTag("coin").Length;
        fuelSound.mute = true;

        // Cases 0, 1 and 8 show nothing extra; 2, 3 and 7 give the third star with a fixed amount;
        // 6 uses the balloon total.
        switch (thisLevel)
        {

            case 0:
                break;
            case 1:
                break;
            case 2:
                earnedScore.text = "400";
                stars_reward[2].SetActive(true);
                break;
            case 3:
                earnedScore.text = "1000";
                stars_reward[2].SetActive(true);
                break;
            case 4:
                // With totalRings 12: 0 coins left gives the third star and 3000, 1 to 6 the
                // second star and 2000, 7 or more the first star and 1000.
                if (coinCount == 0)
                {
                    activeStars(false, false, true);
                }
                else if (coinCount <= totalRings / 2)
                {
                    activeStars(false, true, false);
                }
                else if (coinCount > totalRings / 2)
                {
                    activeStars(true, false, false);
                }
                break;
            case 5:
                if (coinCount == 0)
                {
                    activeStars(false, false, true);
                }
                else if (coinCount <= totalRings / 2)
                {
                    activeStars(false, true, false);
                }
                else if (coinCount > totalRings / 2)
                {
                    activeStars(true, false, false);
                }
                break;
            case 6:
                stars_reward[2].SetActive(true);
                // Same total as the balloon win check, e.g. counts 2, 3, 1 and score 10 give 1000
                // + 2100 + 900 + 1800 = 5800.
                earnedScore.text = "" + (baloon_score[0] * 500 + baloon_score[1] * 700 + baloon_score[2] * 900 + score * 180);
                break;
            case 7:
                stars_reward[2].SetActive(true);
                earnedScore.text = "10000";
                break;
			case 8:
                break;
        }
    }

    /// <summary>
    /// Turns on each chosen star object and writes its amount; if several flags were true, the
    /// later one's amount stays.
    /// </summary>
    void activeStars(bool oneS, bool twoS, bool threeS)
    {
        if (oneS)
        {
            stars_reward[0].SetActive(true);
            earnedScore.text = "1000";
        }
        if (twoS)
        {
            stars_reward[1].SetActive(true);
            earnedScore.text = "2000";
        }
        if (threeS)
        {
            stars_reward[2].SetActive(true);
            earnedScore.text = "3000";
        }

    }
    void countScore()
    {
        // In build index 6 the score text isn't refreshed; elsewhere it is rewritten only when
        // score changed.
        if (Application.loadedLevel != 6)
        {
            if (score != currentScore)
            {
                scoreText.text = score.ToString();
                currentScore = score;
            }

        }
        // Coin win: with no coin-tagged object left and no landing requirement, the level
        // completes and levelUnlock is raised to this build index if it is higher.
        if ( GameObject.FindGameObjectWithTag("coin") == null && !isCompleteOnLand)
        {
            isComplete = true;
            thisLevelNumber = Application.loadedLevel;
            if (thisLevelNumber > PlayerPrefs.GetInt("levelUnlock"))
            {
                PlayerPrefs.SetInt("levelUnlock", Application.loadedLevel);
            }
        }
        else if (isCompleteOnLand)
        {
            // Landing win: once the land-tagged object is gone, LandingDone runs 0.2 seconds
            // later.
            if ( GameObject.FindGameObjectWithTag("land") == null)
            {
                 Invoke("LandingDone", .2f);
            }
        }

        if (!isCompleteOnLand && isBaloon_used)
        {
            // Balloon win at a weighted total of 7000, e.g. counts 4, 2, 1 and score 10 give 2000
            // + 1400 + 900 + 1800 = 6100, still short.
            if ((baloon_score[0] * 500 + baloon_score[1] * 700 + baloon_score[2] * 900 + score * 180) >= 7000)
            {
                isComplete = true;
                thisLevelNumber = Application.loadedLevel;
                if (thisLevelNumber > PlayerPrefs.GetInt("levelUnlock"))
                {
                    PlayerPrefs.SetInt("levelUnlock", Application.loadedLevel);
                }
            }
        }



    }

    /// <summary>
    /// Same completion and unlock step as the coin and balloon paths in countScore.
    /// </summary>
    void LandingDone()
    {
        isComplete = true;
        thisLevelNumber = Application.loadedLevel;
        if (thisLevelNumber > PlayerPrefs.GetInt("levelUnlock"))
        {
            PlayerPrefs.SetInt("levelUnlock", Application.loadedLevel);
        }
    }    

    /// <summary>
    /// Reveals the land target once by enabling the collider and renderer of the first land-tagged
    /// object found.
    /// </summary>
    void activeComplete()
    {
        if (isActiveOnce)
        {
            isActiveOnce = false;

            GameObject.FindGameObjectWithTag("land").GetComponent<BoxCollider>().enabled = true;
            GameObject.FindGameObjectWithTag("land").GetComponent<MeshRenderer>().enabled = true;
        }
    }
   
    /// <summary>
    /// Only the pausing branch has UI work; resuming goes through onResumeClick.
    /// </summary>
    public void onPauseClick()
    {
        isPause = !isPause;
        if (isPause)
        {
            PlaySound.instance.PlayButtonSound();
            pauseDialogue.SetActive(true);
            gamePlay.SetActive(false);
            completeDialogue.SetActive(false);
            failedDialogue.SetActive(false);
            singleJoystick.SetActive(false);
            radarCamera.SetActive(false);
            Time.timeScale = 0;

        }
    }

    public void onResumeClick()
    {

        Time.timeScale = 1;
        PlaySound.instance.PlayButtonSound();
        isPause = false;
        pauseDialogue.SetActive(false);
        gamePlay.SetActive(true);
        completeDialogue.SetActive(false);
        singleJoystick.SetActive(true);
        radarCamera.SetActive(true);
        failedDialogue.SetActive(false);
    }

    /// <summary>
    /// Resets time and accelerometer calibration, flags isLevelShow so the menu scene opens its
    /// level list, records this build index for Menu_Manager, and hands menuLevelNumber to
    /// sliderMgr.
    /// </summary>
    public void onMenuClick()
    {
        Time.timeScale = 1;
        AccelerometerCalibrator.CalliberatedInput = Vector3.zero;
        PlaySound.instance.PlayButtonSound();
        isLevelShow = true;
        Menu_Manager.levelForIndex = Application.loadedLevel;
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
    }

    /// <summary>
    /// Takes the same steps as onMenuClick, so it also hands over menuLevelNumber.
    /// </summary>
    public void onNextClick()
    {
        Time.timeScale = 1;
        AccelerometerCalibrator.CalliberatedInput = Vector3.zero;

        PlaySound.instance.PlayButtonSound();
        isLevelShow = true;
        Menu_Manager.levelForIndex = Application.loadedLevel;
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
    }

    /// <summary>
    /// Passes the current build index to sliderMgr, so this same level is entered again.
    /// </summary>
    public void onRestartClick()
    {
        Time.timeScale = 1;
        AccelerometerCalibrator.CalliberatedInput = Vector3.zero;
        PlaySound.instance.PlayButtonSound();

        currentLevelNumber = Application.loadedLevel;
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
    }

    public void fbShare()
    {
        PlaySound.instance.PlayButtonSound();
        Application.OpenURL("https://www.facebook.com/examplegamestudio");
    }

	
    /// <summary>
    /// Fills the slider to counter and silences the low-fuel warning.
    /// </summary>
    public void refill_fuel()
    {
        fuelSlider.value = counter;
        fuelAnimation.enabled = false;
        fuelText.SetActive(false);
        fuelSound.mute = true;
    }

    /// <summary>
    /// Draining starts the first time the throttle is seen; isConsumeFuel then stays true, so fuel
    /// keeps falling without throttle.
    /// </summary>
    void changeFuelImage()
    {
        if (isThrotle && !isConsumeFuel)
        {
            isConsumeFuel = true;

        }
        if (isConsumeFuel && !isComplete && !isFailed)
        {
            // 0.1 per tick: with counter 60 the warning starts below 18 (ratio 0.3) after 420
            // seconds, and the tank empties at 600.
            fuelSlider.value -= .1f;
            float fuelLeft = fuelSlider.value / counter;

            if (fuelLeft > 0 && fuelLeft < .3f)
            {


                fuelText.SetActive(true);
                fuelSound.mute = false;
                fuelAnimation.enabled = true;
            }
            else if (fuelLeft <= 0)
            {
                // When empty and away from land (rayCast.isLandDistance false), gravity makes the
                // aircraft fall; within landing distance, fuelEnd ends the level.
                fuelSound.mute = true;
                if (!rayCast.isLandDistance)
                {
                    rigid.useGravity = true;
                }
                else
                {
                    fuelEnd();
                }

            }
        }
        
    }

   
}
