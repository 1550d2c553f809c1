/*
 * Flies the aircraft each frame from the throttle slider and the Aircraft_Handle position, and
 * clamps its altitude. Gravity takes over when it flies slowly above ground. Trigger contacts
 * collect coins, balloons and fuel into static Game_Manager state. Resting on a "landstay" pad
 * runs a 13 second countdown with the crowd camera before control returns. Timed calls from Start
 * fill the references: rig and accCal after 0.1 s and mCameraObj after 5 s, so code that runs
 * earlier sees them unset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HeliController : MonoBehaviour
{

	public GameObject aircraft_obj;
	Camera mCameraObj;

	float clippingVal;
	Vector3 rot;
	float speed;
	public Slider Throttle;
	AccelerometerCalibrator accCal;
	public GameObject explosionPrefab;

	public AudioSource engineAudio;
	public AudioSource flyAudio;


	public static bool is_baloon =false;

	Rigidbody rig;
	float heightVal;
	bool isHeight;

	public GameObject x1Btn, xxBtn;
	public GameObject btnHold;

	bool isBoost;

	public float speedBoost = 1;

	public float displayV;
	public float topSpeed = 0;

	public float stopAngle = 0;


	public float topSpeedAngle = 0;

	public GameObject speedText;
	Text spText;

	public GameObject uiNeedle;
	bool buttonHold;

	/// <summary>
	/// Event-trigger callbacks for the brake button. They set buttonHold, which Update reads every
	/// frame.
	/// </summary>
	public void pressed (BaseEventData eventData)
	{
		buttonHold = true;
	}

	public void notpressed (BaseEventData eventData)
	{
		buttonHold = false;
	}

	public GameObject brakeObj;


	float speedForSound;

	private Vector2 joyPos;
	bool isGravity;

	public GameObject checkPointCleared;
	public GameObject[] baloon_cleared;

	public static bool refill;

	/// <summary>
	/// The number of seconds the craft must sit nearly still on a landstay pad before the countdown
	/// finishes.
	/// </summary>
	private float stayTime = 13f;
	private float initialTime;
	private Text countDown;
	private bool currentTime = true;
	private bool enableText = true;

	private Animator anim_on_Comp ;
	private Camera cam_on_Stay ;
	private GameObject uiCamera ;

	// Use this for initialization
	void Start ()
	{
		Application.targetFrameRate = 60;
		isBoost = false;
		rot = transform.localEulerAngles;

		Invoke ("getComponent", 0.1f);
		InvokeRepeating ("calculateHeight", 0.1f, 0.1f);



		spText = speedText.GetComponent<Text> ();


	

		Invoke ("startSound", 0.3f);


	
		PlayerPrefs.SetInt ("Failed", 0);

		Invoke ("getMainCamera", 5f);
        Game_Manager.score = 0;



	}


	void startSound ()
	{
		flyAudio.mute = false;
	}
	void getComponent ()
	{
		accCal = aircraft_obj.GetComponent<AccelerometerCalibrator> ();
		rig = aircraft_obj.GetComponent<Rigidbody> ();

	}

	// Update is called once per frame
	void Update ()
	{
		// Flight runs only at normal time scale with no failure or pause. Otherwise both engine
		// sounds are muted.
		if(Time.timeScale == 1 && !Game_Manager.isFailed && !Game_Manager.isPause)
		{
			if (Game_Manager.isFailed == false && Game_Manager.isComplete == false && Game_Manager.isPause == false) {
				engineAudio.mute = false;	

				flyAudio.mute = false;	
			}

			// Speed eases toward the throttle times the boost. With the throttle at 1 and boost at
			// 1.4, it approaches 1.4.
			speed = Mathf.Lerp (speed, Throttle.value * speedBoost, Time.deltaTime * 2);

			if (speed > 0.001f && speed < 0.1f) {
				Game_Manager.isThrotle = true;
			}

			// With boost on, a speed of 1.4 gives a pitch of 1.125. With boost off, a speed of 1
			// gives 0.8 + 0.2 = 1.0.
			if (isBoost) {
				speedForSound = 1 + (speed / 11.2f);
			} else {
				speedForSound = (0.8f + (speed / 5));
			}


			flyAudio.pitch = Mathf.Lerp (flyAudio.pitch, speedForSound, Time.deltaTime);

			// Keeps the craft between just above 0 and 350 in height. The floor stops applying
			// once gravity is on or rayCast.isWater is set.
			if (transform.position.y <= 0 && isGravity == false && rayCast.isWater == false) {
				transform.position = new Vector3 (transform.position.x, 0.01f, transform.position.z);

			} else if (transform.position.y >= 350) {
				transform.position = new Vector3 (transform.position.x, 349.99f, transform.position.z);
			}

		
			if (speed > 0.6f) {
				if (transform.position.y <= 1) {
					joyPos.y = Mathf.Lerp (joyPos.y, Aircraft_Handle.position.y, Time.deltaTime);
				}
			}


			// On land, the handle's x steers only above a height of 2. Over water it steers at any
			// height. The x value is divided by 1.8 before easing.
			if (speed > 0.1f) {
				joyPos.y = Mathf.Lerp (joyPos.y, Aircraft_Handle.position.y, Time.deltaTime);

				if (rayCast.isWater == false) {
					if (transform.position.y > 2) {
						joyPos.x = Mathf.Lerp (joyPos.x, Aircraft_Handle.position.x / 1.8f, Time.deltaTime);

					}
				} else {
					joyPos.x = Mathf.Lerp (joyPos.x, Aircraft_Handle.position.x / 1.8f, Time.deltaTime);
				}

			}
		
			// Below a speed of 0.1 and above a height of 2, the rigidbody falls. Nothing in this
			// class sets isGravity back to false.
			if(speed <= 0.1f)
			{
				if (transform.position.y > 2) {
					rig.useGravity = true;
					isGravity = true;
				}
			}


			// Both branches aim the pitch at joyPos.y * 36. Only the forward rate differs: speed ×
			// 25 below 0.2, else speed × 30. At speed 1 that is 30 units per second.
			if (speed < 0.2f) {
				rot.x = Mathf.LerpAngle (rot.x, joyPos.y * 2f * 18, Time.deltaTime * 1f);

				transform.Translate (Vector3.forward * speed * Time.deltaTime * 25); 

			} else {
				rot.x = Mathf.LerpAngle (rot.x, joyPos.y * 2f * 18, Time.deltaTime * 1f);

				transform.Translate (Vector3.forward * speed * Time.deltaTime * 30);

			}

			rot.z = Mathf.LerpAngle (rot.z, joyPos.x * 1f * -30, Time.deltaTime * 2f);
			// The target is the current yaw plus joyPos.x * 25, so a held stick keeps turning. At
			// joyPos.x = 0.5 and 60 fps, yaw moves about 0.42 degrees per frame.
			rot.y = Mathf.LerpAngle (rot.y, joyPos.x * .5f * 50 + rot.y, Time.deltaTime * 2f);

			transform.localEulerAngles = rot;

			speedo ();
		

			// Holding brake sets speedBoost to 0, so speed eases toward zero. On release,
			// speedBoost eases back to 1 or 1.4, depending on which boost button is shown.
			if (buttonHold) {
				speedBoost = 0;
				btnHold.SetActive (true);
			} else {
				if (x1Btn.activeInHierarchy) {
					speedBoost = Mathf.Lerp (speedBoost, 1, Time.deltaTime * 0.8f);

				} else {
					speedBoost = Mathf.Lerp (speedBoost, 1.4f, Time.deltaTime * 0.8f);

				}
				btnHold.SetActive (false);
			}

		} 
		else 
		{
			engineAudio.mute = true;	
			flyAudio.mute = true;	
		}
	}

	void OnTriggerEnter (Collider other)
	{

		// A coin adds to the score and is removed after 0.5 s. The checkpoint banner hides 1.4 s
		// later.
		if (other.gameObject.tag == "coin") {
            Game_Manager.score++;

			Destroy (other.gameObject, 0.5f);
			PlaySound.instance.PlayCollectSound ();

			checkPointCleared.SetActive (true);

			Invoke ("disapleCheckPoint", 1.4f);
		}

		if (other.gameObject.tag == "land") {
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "landstay") {
			
		}

		// The balloon tags map to slots 0, 1 and 2 of both Game_Manager.baloon_score and
		// baloon_cleared.
		if (other.gameObject.tag == "baloonG") {
			Destroy (other.gameObject);
			Game_Manager.baloon_score [0]++;
			Invoke ("disapleCheckPoint", 1.4f);
			PlaySound.instance.PlayBaloonGainSound ();

			baloon_cleared [0].SetActive (true);
		}

		if (other.gameObject.tag == "baloonB") {
			Game_Manager.baloon_score [1]++;
			Destroy (other.gameObject);
			Invoke ("disapleCheckPoint", 1.4f);
			PlaySound.instance.PlayBaloonGainSound ();

			baloon_cleared [1].SetActive (true);
		}
		if (other.gameObject.tag == "baloonR") {
			Game_Manager.baloon_score [2]++;
			Destroy (other.gameObject);
			Invoke ("disapleCheckPoint", 1.4f);
			PlaySound.instance.PlayBaloonGainSound ();

			baloon_cleared [2].SetActive (true);
		}

		if (other.gameObject.tag == "fuel") {
			// The static refill flag is only raised here. Other code reads it.
			refill = true;	
			PlaySound.instance.PlayFuelGainSound ();

			Destroy (other.gameObject);
		}
	}

	void OnTriggerStay (Collider collid)
	{
		if (collid.gameObject.tag == "landstay") {
			
			// On the first landstay contact, the countdown text and the crowd and UI cameras are
			// looked up by name once.
			if (enableText) {
				enableText = false;
				GameObject countDownObj = GameObject.Find ("countDown");
				countDown = countDownObj.GetComponent<Text> ();
				countDown.enabled = true;
	
				GameObject crowdCam = GameObject.Find ("crowd_cam");

				cam_on_Stay = crowdCam.GetComponent<Camera> ();
				anim_on_Comp = crowdCam.GetComponent<Animator> ();

				uiCamera = GameObject.Find ("UICamera");
			}

			if (speed < 0.01) {

				// The countdown starts the first time speed drops below 0.01.
				if (currentTime) {
					currentTime = false;
					initialTime = Time.time;
				}
				if (Time.time - initialTime >= stayTime) {
					countDown.text = "Fly Now";

					cam_on_Stay.enabled = false;
					anim_on_Comp.enabled = false;  
					mCameraObj.enabled = true;

					Destroy (collid.gameObject);

					Invoke ("disapleText", 1.5f);
					Invoke ("enableUiCam", 0.1f);
					CamFalse ();
				} else {
					// After 0.4 s the remaining time is ceil(12.6) = 13, which equals stayTime. So
					// during the first second the throttle is zeroed and the crowd camera replaces
					// the main camera.
					int timeRemaining = Mathf.CeilToInt (stayTime - (Time.time - initialTime));
					countDown.text = "" + timeRemaining;

					if (timeRemaining == stayTime) {
						Throttle.value = 0;
						mCameraObj.enabled = false;

						cam_on_Stay.enabled = true;     
						anim_on_Comp.enabled = true;     

						uiCamera.SetActive (false);
					}
				}
			}

		}
	}

	void CamFalse ()
	{
		GameObject crowdCam = GameObject.Find ("crowd_cam");
		cam_on_Stay = crowdCam.GetComponent<Camera> ();
		cam_on_Stay.enabled = false;
	}

	/// <summary>
	/// Leaving any trigger hides the countdown and restores the UI camera, if they have been found.
	/// </summary>
	void OnTriggerExit (Collider colli)
	{
		if (countDown) {
			countDown.enabled = false;   
		}
		if (uiCamera) {
			uiCamera.SetActive (true);
		}
	}

	void enableUiCam ()
	{
		uiCamera.SetActive (true);
		MeshRenderer chamferBox = GameObject.Find ("ChamferBox").GetComponent<MeshRenderer> ();
		chamferBox.enabled = true;

	}

	void disapleText ()
	{
		countDown.enabled = false;

		GameObject characters = GameObject.Find ("characters");
		if (characters) {
			characters.SetActive (false);
		}


	}
	void disapleCheckPoint ()
	{
		if (is_baloon) {
			baloon_cleared [0].SetActive (false);
			baloon_cleared [1].SetActive (false);
			baloon_cleared [2].SetActive (false);

			checkPointCleared.SetActive (false);
		} else {
			checkPointCleared.SetActive (false);
		}
	}

	/// <summary>
	/// Resets the accelerometer baseline to the current reading. This needs accCal, which
	/// getComponent fills after 0.1 s.
	/// </summary>
	public void calibrate ()
	{
		accCal.enabled = true;
		AccelerometerCalibrator.Calliberate ();
	}

	void getMainCamera ()
	{
		mCameraObj = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		clippingVal = mCameraObj.farClipPlane;
	}

	/// <summary>
	/// Runs every 0.1 s. isHeight makes the brake button change only on transitions: it hides above
	/// 2 and shows at 2 or below when not on water.
	/// </summary>
	void calculateHeight ()
	{
		heightVal = transform.position.y;


		if (heightVal > 2 ) {
			if (isHeight == false) {
				isHeight = true;
				brakeObj.SetActive (false);

			}
		} else if (heightVal < 3 && rayCast.isWater == false) {
			if (isHeight == true) {
				isHeight = false;

				brakeObj.SetActive (true);
			}
		}

		if (mCameraObj) {
			// The lerp factor is Time.timeScale, so at scale 1 the far plane jumps straight to
			// base + 2 × height. For example, 1000 + 2 × 100 = 1200.
			mCameraObj.farClipPlane = Mathf.Lerp (mCameraObj.farClipPlane, (clippingVal + (heightVal * 2)), Time.timeScale);   

		}
		Application.targetFrameRate = 60;

	}

	public void boostButton ()
	{
		isBoost = !isBoost;

		if (isBoost) {
			speedBoost = 1.4f;

			x1Btn.SetActive (false);
			xxBtn.SetActive (true);
		} else {
			speedBoost = 1;
			x1Btn.SetActive (true);
			xxBtn.SetActive (false);
		}
	}

	void speedo ()
	{
		// The needle angle is -100 × speed. Speed 1.4 turns it to -140 degrees.
		displayV =  speed * 200;

		uiNeedle.transform.eulerAngles = new Vector3 (uiNeedle.transform.eulerAngles.x, uiNeedle.transform.eulerAngles.y, -displayV / 2);

	}
		
}
