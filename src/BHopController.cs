/*
 * Drives one player in a networked bunny-hop run. The owning client reads touch, joystick, gyro
 * and swipe input and moves a CharacterController forward at a speed that grows while steering. It
 * times the run in Globals.Time and reacts to tagged colliders by dying, finishing or teleporting.
 * Remote copies only play landing sounds, call animOn while grounded and show the owner's hand
 * skins received by RPC. SStart loads scene UI and PlayerPrefs settings, and time stays nearly
 * frozen until the first touch. Dead and Finish freeze time again and update screens, records,
 * rewards and spectator status, with per-scene tables giving leaderboard ID, par time and reward
 * coefficient.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;


/// <summary>
/// Derives from Photon.MonoBehaviour so photonView is available; nearly every path branches on
/// photonView.isMine, splitting owner-only input, timing and UI work from what every copy runs.
/// </summary>
public class BHopController : Photon.MonoBehaviour {

	/// <summary>
	/// Leaderboard ID chosen by set_MapID in SStart; it stays empty for a scene not in that table
	/// and is passed to Social.ReportScore and ShowLeaderboardUI.
	/// </summary>
	public string mapIdentificator;

	// ----- ----- ----- Common Objects ----- ----- -----

	public GameObject hands;
	public GameObject handsKnife;
	public GameObject handsBayonet;
	public GameObject handsButterfly;
	public GameObject handsKarambit;
	public GameObject handsGlock18;
	public GameObject handsUSP;
	public GameObject handsAK47;
	public GameObject handsM4A1;
	public GameObject handsAWP;
	public GameObject countFPS;
	public ChatNewGui chatManager;
	public Camera main_cam;
	public CharacterController player;
	public Text secondsText;
	public Text speedText;
	/// <summary>
	/// Movement in units per second: x and z are rebuilt from facing and speed each LateUpdate,
	/// while y carries over between frames so gravity accumulates and jumps can set it.
	/// </summary>
	private Vector3 velocity;
	/// <summary>
	/// False until the first touch (or editor click) after SStart; while false, LateUpdate keeps
	/// resetting the run clock.
	/// </summary>
	private bool isStarted;


	// Shit related to economy

	public int baseTime;
	/// <summary>
	/// Par time in seconds (baseTime) and reward coefficient, both filled from the scene tables in
	/// SStart and combined by rewardCount.
	/// </summary>
	public float mapCoef;

	/// <summary>
	/// Selected item ID from PlayerPrefs; its range picks which hand model is shown and ID − 1
	/// indexes knife_invset. curr_invIDGloves − 1 indexes gloves_invset, so it must be at least 1
	/// whenever a model is chosen.
	/// </summary>
	private int curr_invID;
	private int curr_invIDGloves;

	/// <summary>
	/// Renderers that receive the chosen skins; for models with a 1 and 2 pair, the item and the
	/// gloves sit on separate renderers.
	/// </summary>
	public SkinnedMeshRenderer knife_vis;
	public SkinnedMeshRenderer bayonet1_vis;
	public SkinnedMeshRenderer bayonet2_vis;
	public SkinnedMeshRenderer butterfly_vis;
	public SkinnedMeshRenderer karambit_vis;
	public SkinnedMeshRenderer glock18_vis1;
	public SkinnedMeshRenderer glock18_vis2;
	public SkinnedMeshRenderer usp_vis1;
	public SkinnedMeshRenderer usp_vis2;
	public SkinnedMeshRenderer ak47_vis1;
	public SkinnedMeshRenderer ak47_vis2;
	public SkinnedMeshRenderer m4a1_vis1;
	public SkinnedMeshRenderer m4a1_vis2;
	public SkinnedMeshRenderer awp_vis1;
	public SkinnedMeshRenderer awp_vis2;

	/// <summary>
	/// Scratch array: a renderer's materials are copied in, slots replaced and the array assigned
	/// back, since Renderer.materials hands out a copy.
	/// </summary>
	public Material[] mats;
	/// <summary>
	/// Indexed by item ID − 1 across all nine model ranges, so IDs up to 30 need at least 30
	/// entries.
	/// </summary>
	public Material[] knife_invset;
	public Material[] gloves_invset;

	public GameObject player_body;

	public GameObject startText;

	public GameObject blackScreen;
	public GameObject deadScreen;
	public GameObject finishScreen;

	/// <summary>
	/// Count of currently held on-screen buttons, raised by AddTouch and lowered by DropTouch;
	/// button mode in LateUpdate acts only when it is 1 or 2.
	/// </summary>
	private int touches;
    /// <summary>
    /// Which button was pressed last, set by lastTouch; with two touches, 1 turns left and 2 turns
    /// right, and it returns to 0 once no touch is held.
    /// </summary>
    private int lastTouchId;
    private bool leftBtn;
    private bool rightBtn;
    private bool isJumping;

    public Text yourtimeUI;
    public Text besttimeUI;
    public Text rewardUI;

    private bool useGyro;
    private bool useButtons;
    public GameObject useButtons_panel;
    private bool useJoystick;
    public GameObject useJoystick_panel;

    public AdMobManager admob_manager;

    public Camera playa_cam;
    public Camera playa_cam2;
    public AudioListener playa_audio;
    public AudioSource audio_source;
    /// <summary>
    /// Seconds since the last joystick-mode footstep; reset on a jump or after a step sound plays.
    /// </summary>
    private float footstepTime;
    public AudioClip footsteps_def;
    private bool playFootsteps;
    public Animator pl_anim;
    public float local_time;

    public TextMesh txt_nickname;
    public RPCHandler RPC_Handler;

    /// <summary>
    /// Copied from Globals.isSpeedrun in Start; in speedrun mode speed is not reset on landing, so
    /// it keeps building across jumps.
    /// </summary>
    public bool isSpeedrun;
    public bool isVibro;

    // Variable settings

    public float defSpeed = 4.0f;
    /// <summary>
    /// Downward acceleration in units per second squared, subtracted from velocity.y every owner
    /// frame.
    /// </summary>
    public float gravity = 15.0f;
    public float sensitivity = 3.0f;
    public float bonusSpeed = 7f;
    /// <summary>
    /// Current forward speed; grows by bonusSpeed per second while steering and returns to defSpeed
    /// on each reset.
    /// </summary>
    public float speed = 6.0f;
    /// <summary>
    /// Camera pitch in degrees, starting at 30; swipes move it within −90..90 and resetGyro puts it
    /// back to 30.
    /// </summary>
    private float baseAngle = 30f;
    /// <summary>
    /// Swipe pitch control; it starts true, so resetGyro does nothing until SStart reads the
    /// useSwipe preference as off.
    /// </summary>
    private bool useSlide = true;
    /// <summary>
    /// Gyro attitude captured by resetGyro; LateUpdate measures the phone's rotation relative to
    /// it.
    /// </summary>
    private Quaternion initQuat;
    private float initPos;

    /// <summary>
    /// False while airborne or right after any collider contact; a grounded frame that finds it
    /// false plays the landing sound and sets it true, so the sound plays once per landing.
    /// </summary>
    private bool landedSound = true;

    #region MP Implement

    /// <summary>
    /// Runs for every copy, but only the owner freezes time and attaches to the chat canvas; the
    /// near-zero timeScale lasts until the first touch in LateUpdate sets it back to 1.
    /// </summary>
    void Awake () {
    	if (this.photonView.isMine) {

            // Fixes Grey Screen on Init + Connect to Lobby Chat
            
            Time.timeScale = 0.0000001f;

            // The chat canvas is looked up only when it exists and chat is enabled, so chatManager
            // stays null otherwise, and every later use checks for null.
            if ((GameObject.Find("CanvasChat") != null) && (PlayerPrefs.GetInt("enableChat") == 1))
            {
                chatManager = GameObject.Find("CanvasChat").GetComponent(typeof(ChatNewGui)) as ChatNewGui;
            }

        }
    }
    #endregion

    // Use this for initialization
    void Start () {

		// Name Display

		txt_nickname.text = photonView.owner.NickName;

		// Speedrun mode overwrites Inspector values with fixed physics values; SStart later
		// replaces sensitivity from PlayerPrefs on the owner, and setSpeed, setBoost and
		// setGravity can still change the others.
		isSpeedrun = Globals.isSpeedrun;
		if (isSpeedrun) {
			this.defSpeed = 4.0f;
			this.gravity = 15.0f;
			this.sensitivity = 3.0f;
			this.bonusSpeed = 7f;
		}

		// Applies the starting pitch; resetGyro then only acts if swipe control is already off.
		main_cam.transform.localRotation = Quaternion.Euler(baseAngle, 0, 0);
		resetGyro();

	}

	#region MP Implement
	/// <summary>
	/// Public setup step called from outside; scene UI is found by name for every copy, the rest
	/// only for the owner, and the trailing speed, animOff and resetGyro calls again run for all
	/// copies.
	/// </summary>
	public void SStart()
	{
		player = this.gameObject.GetComponent<CharacterController>();
		// GameObject.Find returns null when no object has that name, and calling GetComponent on
		// null throws, so the scene needs objects named SecondsText and SpeedText.
		secondsText = GameObject.Find("SecondsText").GetComponent<Text> ();
		speedText = GameObject.Find("SpeedText").GetComponent<Text>();

		if (this.photonView.isMine)
            {
				// The scene name keys three lookup tables; a scene missing from a table keeps the
				// passed default (empty ID, 0 time, 0 coefficient).
				mapIdentificator = set_MapID(SceneManager.GetActiveScene().name, string.Empty);

				baseTime = set_MapTime(SceneManager.GetActiveScene().name, 0);
				mapCoef = set_MapCoef(SceneManager.GetActiveScene().name, 0);

				// The run clock resets to the same tiny value LateUpdate holds it at before the
				// start.
				Globals.Time = 0.0000001f;
		        Globals.Dead = false;
		        Globals.Finish = false;
			
		        // Button mode depends on this, since two held buttons must register together to
		        // raise touches to 2.
		        Input.multiTouchEnabled = true;

				// Control Panel
				touches = 0;
				lastTouchId = 0;
				leftBtn = false;
				rightBtn = false;
				isJumping = false;

			    Globals.LastLevel = SceneManager.GetActiveScene().name;
			    // These preferences are read without defaults, so a missing key yields 0
			    // sensitivity, which gives no turning, and a field of view of 0.
			    sensitivity = PlayerPrefs.GetFloat("sensitivity");
			    main_cam.fieldOfView = PlayerPrefs.GetFloat("fieldofview");

			    curr_invID = PlayerPrefs.GetInt("curr_invID");
			    curr_invIDGloves = PlayerPrefs.GetInt("curr_invIDGloves");

			    // Only the four knife hand objects are switched off before choosing; the weapon
			    // hand objects keep whatever active state they had. IDs outside 1..30 leave the
			    // hands root on with no model chosen here.
			    if (PlayerPrefs.GetInt("showHands") == 1) {
			    	hands.SetActive(true);
			    	handsKnife.SetActive(false);
					handsBayonet.SetActive(false);
					handsButterfly.SetActive(false);
					handsKarambit.SetActive(false);

			    	// Ranges pick the model: 1–11 knife, 12–14 bayonet, 15–17 butterfly, 18–20
			    	// karambit, 21–22 Glock-18, 23–24 USP, 25–26 AK-47, 27–28 M4A1-S, 29–30 AWP.
			    	// For example ID 13 shows the bayonet with knife_invset[12]. Single-renderer
			    	// models take the item in slot 0 and gloves in slot 1; two-renderer models put
			    	// each in slot 0 of its own renderer.
			    	if (curr_invID > 0 && curr_invID <= 11) {
			    		handsKnife.SetActive(true);
			    		mats = knife_vis.materials;
						mats[0] = knife_invset[curr_invID - 1];
						mats[1] = gloves_invset[curr_invIDGloves - 1];
						knife_vis.materials = mats;

			    	}

			    	if (curr_invID > 11 && curr_invID <= 14) {
			    		// Bayonets
			    		handsBayonet.SetActive(true);

			    		mats = bayonet1_vis.materials;
						mats[0] = knife_invset[curr_invID - 1];
						bayonet1_vis.materials = mats;

			    		mats = bayonet2_vis.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						bayonet2_vis.materials = mats;
					}

					if (curr_invID > 14 && curr_invID <= 17) {
			    		// Butterfly knife
			    		handsButterfly.SetActive(true);

				    	mats = butterfly_vis.materials;
						mats[0] = knife_invset[curr_invID - 1];
						mats[1] = gloves_invset[curr_invIDGloves - 1];
						butterfly_vis.materials = mats;
					}

					if (curr_invID > 17 && curr_invID <= 20) {
			    		// Karambit
			    		handsKarambit.SetActive(true);

			    		mats = karambit_vis.materials;
						mats[0] = knife_invset[curr_invID - 1];
						mats[1] = gloves_invset[curr_invIDGloves - 1];
						karambit_vis.materials = mats;
					}

					// Wep
					if (curr_invID > 20 && curr_invID <= 22) {
			    		// Glock-18
			    		handsGlock18.SetActive(true);

			    		mats = glock18_vis1.materials;
						mats[0] = knife_invset[curr_invID - 1];
						glock18_vis1.materials = mats;

			    		mats = glock18_vis2.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						glock18_vis2.materials = mats;
					}

					if (curr_invID > 22 && curr_invID <= 24) {
			    		// USP
			    		handsUSP.SetActive(true);

			    		mats = usp_vis1.materials;
						mats[0] = knife_invset[curr_invID - 1];
						usp_vis1.materials = mats;

			    		mats = usp_vis2.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						usp_vis2.materials = mats;
					}

					if (curr_invID > 24 && curr_invID <= 26) {
			    		// AK-47
			    		handsAK47.SetActive(true);

			    		mats = ak47_vis1.materials;
						mats[0] = knife_invset[curr_invID - 1];
						ak47_vis1.materials = mats;

			    		mats = ak47_vis2.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						ak47_vis2.materials = mats;
					}

					if (curr_invID > 26 && curr_invID <= 28) {
			    		// M4A1-S
			    		handsM4A1.SetActive(true);

			    		mats = m4a1_vis1.materials;
						mats[0] = knife_invset[curr_invID - 1];
						m4a1_vis1.materials = mats;

			    		mats = m4a1_vis2.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						m4a1_vis2.materials = mats;
					}

					if (curr_invID > 28 && curr_invID <= 30) {
			    		// AWP
			    		handsAWP.SetActive(true);

			    		mats = awp_vis1.materials;
						mats[0] = knife_invset[curr_invID - 1];
						awp_vis1.materials = mats;

			    		mats = awp_vis2.materials;
						mats[0] = gloves_invset[curr_invIDGloves - 1];
						awp_vis2.materials = mats;
					}
			    }
			    else 
			    {
			    	hands.SetActive(false);
			    }

			    if (PlayerPrefs.GetInt("showFPS") == 1) {
			    	countFPS.SetActive(true);
			    }
			    else {
			    	countFPS.SetActive(false);
			    }

			    if (PlayerPrefs.GetInt("enableSound") == 1) {
			    	playFootsteps = true;
			    }
			    else {
			    	playFootsteps = false;
			    }

			    if (PlayerPrefs.GetInt("enableSpeed") == 1) {
			    	speedText.gameObject.SetActive(true);
			    }
			    else {
			    	speedText.gameObject.SetActive(false);
			    }

			    if (PlayerPrefs.GetInt("enableVibro") == 1) {
			    	isVibro = true;
			    }
			    else {
			    	isVibro = false;
			    }
  	
		        isStarted = false;
		        startText.SetActive(true);

		        // Swipe and gyro are read separately; with both on, FixedUpdate's swipe pitch and
		        // LateUpdate's gyro rotation both write the camera.
		        if (PlayerPrefs.GetInt("useSwipe") == 1) {
		        	useSlide = true;
		        }
		        else {
		        	useSlide = false;
		        }

		        if (PlayerPrefs.GetInt("useGyro") == 1) {
		        	useGyro = true;
		        	Input.gyro.enabled = true;
		        	resetGyro();
		        }
		        else {
		        	useGyro = false;
		        	Input.gyro.enabled = false;
		        }

		        // Buttons are applied first and joystick second, so if both preferences are 1 the
		        // joystick wins; if neither is, both stay false and LateUpdate applies no steering
		        // or jumping, though forward movement and gravity still run.
		        if (PlayerPrefs.GetInt("useButtons") == 1) {
		        	useButtons = true;
		        	useButtons_panel.SetActive(true);
		        	useJoystick = false;
		        	useJoystick_panel.SetActive(false);
		    	}

		    	if (PlayerPrefs.GetInt("useJoystick") == 1) {
		        	useJoystick = true;
		        	useJoystick_panel.SetActive(true);
		        	useButtons = false;
		        	useButtons_panel.SetActive(false);
		    	}

		    	// status_last values set in this class: 0 at setup, 1 on start, 3 on death, 4 on
		    	// finish.
		    	if (Globals.isMP_SpectatorHost) {
					Globals.status_last = 0;
				}

		}

		// Runs for every copy, so remote players also begin at defSpeed with RPC_Handler told to
		// stop.
		speed = defSpeed;
		animOff();
		resetGyro();
	}
	#endregion

	/// <summary>
	/// Called once per death from OnControllerColliderHit, which checks Globals.Dead first.
	/// </summary>
	private void Dead()
    {
        if (this.photonView.isMine)
        {

			Globals.Dead = true;

	        if (isVibro) { Handheld.Vibrate(); }

			// Counts deaths across runs; when it reaches 9 with ads enabled and internet available
			// the ad path runs and the counter restarts at 0, otherwise it keeps rising and the
			// death screen shows directly.
			Globals.adCount++;

			if ((!Globals.noAds)&&(Globals.adCount >= 9)&&(Globals.haveInternet)) {
				// Show Black Screen, load Ad and call for deathscreen
				admob_manager.GameOver();
				RPC_Handler.WantForShow();
				Globals.adCount = 0;
				// The coroutine starts before timeScale is lowered below, so its first part runs
				// at once and its wait is then measured in nearly frozen scaled time.
				StartCoroutine("blackScreen_Off");
			}
			else {
				deadScreen.SetActive(true);
				if (chatManager != null) { chatManager.openChat(); }
			}

			resetGyro();
			// Freezes scaled time, which stops the run clock and movement.
			Time.timeScale = 0.0000001f;

			if (Globals.isMP_SpectatorHost) {
				Globals.status_last = 3;
				RPC_Handler.TimeStop(Globals.Time);
			}
        }

		// Applied for every copy, owner or not.
		speed = defSpeed;
		animOff();
	}

	/// <summary>
	/// Clears the touch and button state so nothing stays held, shows the black screen, then swaps
	/// it for the death screen. WaitForSeconds uses scaled time, so with timeScale at 0.0000001 the
	/// 0.0000002 s wait lasts about two real seconds.
	/// </summary>
	private IEnumerator blackScreen_Off()
    {
	    if (this.photonView.isMine)
	    {
	        touches = 0;
	        lastTouchId = 0;
	        leftBtn = false;
	        rightBtn = false;
	        isJumping = false;
	        blackScreen.SetActive(true);
	        yield return new WaitForSeconds(0.0000002f);
	        blackScreen.SetActive(false);
	        deadScreen.SetActive(true);
	        if (chatManager != null) { chatManager.openChat(); }
	    }
	}

	private void Finish()
	{
		if (this.photonView.isMine)
		{

			Globals.Finish = true;

			finishScreen.SetActive(true);
			if (chatManager != null) { chatManager.openChat(); }

			/* --- Record's Changer --- */

			if (PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + (Globals.isSpeedrun ? "_speed" : "")) > Globals.Time) {
				// Records use the scene name as key, plus _speed in speedrun mode. A stored value
				// above this run's time is replaced by the time rounded to two decimals, e.g.
				// 42.567 becomes 42.57.
				if (!Globals.isSpeedrun)
				{
					PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name, (float)Math.Round(Globals.Time, 2));
				}
				else
				{
					PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "_speed", (float)Math.Round(Globals.Time, 2));
				}
			}
			// PlayerPrefs.GetFloat returns 0 for a missing key, so 0 means no record yet; the
			// check above never fires then, because 0 is not above a positive time, and this one
			// stores the first time.
			if (PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + (Globals.isSpeedrun ? "_speed" : "")) == 0) { 
				if (!Globals.isSpeedrun)
				{
					PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name, (float)Math.Round(Globals.Time, 2));
				}
				else
				{
					PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "_speed", (float)Math.Round(Globals.Time, 2));
				}
			}

			yourtimeUI.text = secondsText.text;
			// Reads the value back from PlayerPrefs, so it shows the saved best, which may be this
			// run.
			besttimeUI.text = PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + (Globals.isSpeedrun ? "_speed" : "")).ToString() + " s";

			PlayerPrefs.Save();

			Time.timeScale = 0.0000001f;	
			// rewardCount is evaluated twice with the same time, once for the label and once for
			// the points credited.
			rewardUI.text = "You earned: " + rewardCount(Globals.Time).ToString() + " BP";
			Globals.receivePoints(rewardCount(Globals.Time));
			if (!Globals.isSpeedrun) 
			{
				// Scores go to the leaderboard as whole milliseconds, e.g. 42.567 s becomes about
				// 42567; speedrun runs are not reported.
				Social.ReportScore((long)(Globals.Time * 1000.0f), mapIdentificator, (bool success) => { });
			}

			/* --- End of stuff --- */

			if (Globals.isMP_SpectatorHost) {
				Globals.status_last = 4;
				RPC_Handler.TimeStop(Globals.Time);
			}
		}

		speed = defSpeed;
		animOff();

	}

	/// <summary>
	/// Three tiers against baseTime. baseTime / 100 is integer division, adding 10 per full 100 s
	/// of par and widening the middle tier by 20 s per full 100 s. For bhop_darkstars (128, 50):
	/// under 128 s gives 62.5 + 10 → 72, under 148 s gives 37.5 + 10 → 47, else 25 + 10 → 35. With
	/// par under 100 s the middle tier is empty, e.g. bhop_avantura (89, 25) gives 31 under 89 s
	/// and 12 otherwise.
	/// </summary>
	private int rewardCount(float time) {
		if (time < baseTime) { return (int)((mapCoef * 1.25f) + (baseTime / 100) * 10); }
		if (time < (baseTime + (baseTime / 100) * 20)) { return (int)((mapCoef * 0.75f) + (baseTime / 100) * 10); }
		return (int)((mapCoef * 0.5f) + (baseTime / 100) * 10);
	}

	public void openRecords()
	{
		// Only the owner opens the Play Games leaderboard UI, for the ID set in SStart.
		if (this.photonView.isMine) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(mapIdentificator);
		}
	}

	/// <summary>
	/// Fires for every contact made while moving, not only landings, so landedSound is cleared on
	/// each hit for every copy.
	/// </summary>
	void OnControllerColliderHit (ControllerColliderHit hit) {

		landedSound = false;

		#region MP

    	if (this.photonView.isMine) {

			// The Globals flags stop a repeat Dead or Finish while the controller keeps touching
			// the same collider.
			if ((hit.collider.CompareTag("Deadly"))&&(!Globals.Dead))
			{
			    Dead();
			}

			if ((hit.collider.CompareTag("Finish"))&&(!Globals.Finish))
			{
			    Finish();
			}

			// Teleport colliders must carry a tpHandler with dest_point; the player takes that
			// point's position and rotation at once, keeping current velocity and speed.
			if ((hit.collider.CompareTag("Teleport"))) {

				// reference to component "TP_Handler"

				tpHandler tp_script = hit.collider.gameObject.GetComponent(typeof(tpHandler)) as tpHandler;

				// move and rotate player

				this.transform.position = tp_script.dest_point.position;
				this.transform.rotation = tp_script.dest_point.rotation;
			}
        }

        #endregion
	}

		#region io controller

	    /// <summary>
	    /// UI button callbacks: AddTouch and DropTouch keep touches in step with held buttons,
	    /// DropTouch never going below 0, and lastTouch records which button was pressed last.
	    /// </summary>
	    public void AddTouch() {
	    	touches = touches + 1;
	    }

	    public void DropTouch() {
	    	if (touches > 0) { touches = touches - 1; }

	    }

	    public void lastTouch(int i) {
	    	lastTouchId = i;
	    }

	    /// <summary>
	    /// Held-state flags for the strafe buttons, read in button mode only when exactly one touch
	    /// is held.
	    /// </summary>
	    public void leftStrafeOn() {
	    	leftBtn = true;
	    }
	    public void rightStrafeOn() {
	    	rightBtn = true;
	    }
	    public void leftStrafeOff() {
	    	leftBtn = false;
	    }
	    public void rightStrafeOff() {
	    	rightBtn = false;
	    }

	    #endregion

	/// <summary>
	/// Remote copies only handle the landing sound and animOn; the owner runs start gating,
	/// steering and jumping, movement, the gyro camera and the run clock, in that order.
	/// </summary>
	void LateUpdate () {

		if (!this.photonView.isMine) {

			// the code that applies to other gamers

			if (player.isGrounded) {
				animOn();
				// Fires when a grounded frame follows an airborne frame or a collider hit, then
				// stays quiet until landedSound is cleared again.
				if (!landedSound) {
					if (playFootsteps) { audio_source.PlayOneShot(footsteps_def); }
					landedSound = true;
				}
			}
			else {
				landedSound = false;
			}

		}
		else {

		// to start the time

		if (isStarted == false) {
			// Before the start, the clock is held at its tiny initial value, and with swipe off
			// the gyro reference is recaptured every frame so the run starts from the current
			// phone orientation.
			Globals.Time = 0.0000001f;
			resetGyro();
			// Any touch starts the run; in the Windows editor a left mouse click does the same.
			// Restoring timeScale to 1 lets scaled time, the clock and movement run.
			if (Input.touchCount > 0) {
				isStarted = true;
				startText.SetActive(false);
				Time.timeScale = 1;

				if (Globals.isMP_SpectatorHost) {
						Globals.status_last = 1;
						RPC_Handler.TimeStart(Globals.Time);
				}

			}
			else if ((Application.platform == RuntimePlatform.WindowsEditor)&&(Input.GetMouseButtonDown(0))) {
				isStarted = true;
				startText.SetActive(false);
				Time.timeScale = 1;

				if (Globals.isMP_SpectatorHost) {
					Globals.status_last = 1;
					RPC_Handler.TimeStart(Globals.Time);
				}

			}
		}

		if (useButtons) {

			// Resetting lastTouchId when no button is held stops a stale direction being used by
			// the next two-touch press.
			if (touches == 0) { lastTouchId = 0; }

			// With one touch the held strafe buttons turn the player at 60 × sensitivity degrees
			// per second, e.g. 180° per second at sensitivity 3, and speed grows by bonusSpeed per
			// second while the touch is held.
			if (touches == 1) {
				if (leftBtn) { player.transform.Rotate (0f, -Time.deltaTime * (60 * sensitivity), 0f); }
		        if (rightBtn) { player.transform.Rotate (0f, Time.deltaTime * (60 * sensitivity), 0f); }
		    	speed = speed + (bonusSpeed * Time.deltaTime);
			}

			// With two touches the direction comes from the last pressed button instead, and speed
			// still grows.
			if (touches == 2) {

				if (lastTouchId == 1) { player.transform.Rotate (0f, -Time.deltaTime * (60 * sensitivity), 0f); }
				if (lastTouchId == 2) { player.transform.Rotate (0f, Time.deltaTime * (60 * sensitivity), 0f); }

		    	speed = speed + (bonusSpeed * Time.deltaTime);
			}

	   		// --> walking
			if (player.isGrounded) {
				animOn();
				// Button mode jumps automatically on every grounded frame at 5.2 units per second
				// upward; outside speedrun the speed also falls back to defSpeed on ground, so
				// gained speed only lasts while airborne.
				velocity.y = 5.2f;
				if (!isSpeedrun) { speed = defSpeed; }
				if (!landedSound) {
					if (playFootsteps) { audio_source.PlayOneShot(footsteps_def); }
					landedSound = true;
				}
			}
			else {
				landedSound = false;
			}
		}

		// Joystick mode turns by the Horizontal axis value times 60 × sensitivity degrees per
		// second and gains speed whenever the axis is not zero.
		if (useJoystick) {

			player.transform.Rotate (0f, CrossPlatformInputManager.GetAxis("Horizontal")* Time.deltaTime * (60 * sensitivity), 0f);
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0) { speed = speed + (bonusSpeed * Time.deltaTime); }
				
			if (player.isGrounded) {

				animOn();
				// Jumps only while the jump button is held, and restarts the footstep timer.
				if (isJumping) {
					velocity.y = 5.2f;
					footstepTime = 0;
		        }
		        if (!isSpeedrun) { speed = defSpeed; }
		        // On ground landedSound stays true, which lets the timer below play a step once
		        // more than 0.6 s has passed since the last one.
		        landedSound = true;
			}
			else {
				landedSound = false;
			}
			footstepTime = footstepTime + Time.deltaTime;
			if ((landedSound)&&(footstepTime > 0.6f)) {
				if (playFootsteps) { audio_source.PlayOneShot(footsteps_def); }
				footstepTime = 0;
			}
		}

		// --> walking
		Vector3 temp_vel = transform.TransformDirection (Vector3.forward) * speed; // забуферизировали нормированную скорость
		// Only the horizontal components are replaced from facing and speed; y keeps the jump and
		// fall built up so far.
		velocity.z = temp_vel.z;
		velocity.x = temp_vel.x;

		// Gravity is integrated into y every frame, even on ground. With the 5.2 jump and gravity
		// 15, the rise lasts about 0.35 s and peaks about 0.9 units up (5.2² / 30).
		velocity.y -= gravity * Time.deltaTime;
   		player.Move (velocity * Time.deltaTime);

   		if (useGyro) {
   			// Applies the phone's rotation since the captured reference after the base pitch;
   			// zeroing the y and z components keeps only rotation about the camera's local X axis.
   			Quaternion rot = Quaternion.Euler(baseAngle, 0, 0) * initQuat * Quaternion.Inverse(Input.gyro.attitude);
   			rot.y = 0f;
   			rot.z = 0f;
   			main_cam.transform.localRotation = rot;
   		}

		// to stop the time

		Globals.Time = Globals.Time + Time.deltaTime;
		}

	}

	/// <summary>
	/// Being FixedUpdate, it follows scaled time, so while timeScale is near zero the labels and
	/// swipe pitch update very rarely. Labels show the clock rounded to two decimals and speed in
	/// fixed-point form.
	/// </summary>
	void FixedUpdate() {
		if ((photonView.isMine)&&(secondsText)) { 
			
			secondsText.text = Math.Round(Globals.Time, 2) + " s";
			speedText.text = "Speed: " + speed.ToString("F");
		}

		if (useSlide) {

			// Swipe pitch uses one moving touch inside a vertical band near screen centre, between
			// width/2.2 and width/1.8 (491 to 600 px on a 1080-wide screen), and ignores vertical
			// moves of 15 px or less. Each accepted move changes pitch by deltaY / 15 degrees,
			// e.g. a 30 px upward move lowers baseAngle by 2, clamped to −90..90.
			if (Input.touchCount == 1) {

		        var touch1 = Input.GetTouch(0);

		        // Для слайда камерой

				if (touch1.phase == TouchPhase.Moved) {
				    if (touch1.position.x > Screen.width/2.2f) {
				        if (touch1.position.x < Screen.width/1.8f) {
					        if (touch1.deltaPosition.y > 15 || touch1.deltaPosition.y < -15) {

					        	baseAngle = baseAngle - (touch1.deltaPosition.y/15);
					        	if (baseAngle > 90) {
					        		baseAngle = 90;
					        	}
					        	if (baseAngle < -90) {
					        		baseAngle = -90;
					        	}
							}
				  		}
				  	}
				}
			}
			// Applied every fixed step while swipe is on, even without a touch, so it overrides
			// other writes to the camera pitch.
			main_cam.transform.localRotation = Quaternion.Euler(baseAngle, 0, 0);

		}

	}

	/// <summary>
	/// Does nothing while swipe control is on. Otherwise it restores the 30° pitch and stores the
	/// current attitude as the zero point for LateUpdate's gyro rotation; it is called before the
	/// start, on death and in setup.
	/// </summary>
	public void resetGyro () {
		if (!useSlide) {
			baseAngle = 30;
			initQuat = Input.gyro.attitude;
			main_cam.transform.localRotation = Quaternion.Euler(baseAngle, 0, 0);
		}
	}

	/// <summary>
	/// Hold-state for the joystick jump button, read on each grounded frame in joystick mode.
	/// </summary>
	public void joystickJump() {
		isJumping = true;
	}

	public void joystickNotJump() {
		isJumping = false;
	}

	/// <summary>
	/// Both forward the current run time to RPC_Handler; animOn is called on every grounded frame
	/// and animOff on setup, death and finish.
	/// </summary>
	public void animOn() {
		RPC_Handler.TimeStart(Globals.Time);
	}

	public void animOff() {
		RPC_Handler.TimeStop(Globals.Time);
	}

	// MP stuff

	public void setSpeed(float n){
		// defSpeed takes effect when speed is next reset to it (setup, death, finish, or a
		// grounded frame outside speedrun); boost and gravity apply from the next frame.
		defSpeed = n;
	}
	public void setBoost(float n){
		bonusSpeed = n;
	}
	public void setGravity(float n){
		gravity = n;
	}

	void OnPhotonPlayerConnected()
	{
		// Only the spectator host's own copy sends its skin IDs, to every other client, whenever
		// someone joins, so newcomers can show its hand model.
		if ((Globals.isMP_SpectatorHost)&&(photonView.isMine)) {
			photonView.RPC("RPC_SyncSkins", PhotonTargets.Others, curr_invID, curr_invIDGloves);
		}
	}

	void OnPhotonPlayerDisconnected()
	{
	}

	/// <summary>
	/// Same range-to-model selection as SStart but for received IDs, applied only on copies this
	/// client does not own; the same index rules hold, so glovesID must be at least 1 whenever
	/// knifeID selects a model.
	/// </summary>
	private void setSkinsIDs(int knifeID, int glovesID) {

		if (!this.photonView.isMine) {

	    	hands.SetActive(true);
	    	handsKnife.SetActive(false);
			handsBayonet.SetActive(false);
			handsButterfly.SetActive(false);
			handsKarambit.SetActive(false);

	    	if (knifeID > 0 && knifeID <= 11) {
	    		handsKnife.SetActive(true);
	    		mats = knife_vis.materials;
				mats[0] = knife_invset[knifeID - 1];
				mats[1] = gloves_invset[glovesID - 1];
				knife_vis.materials = mats;
			}

	    	if (knifeID > 11 && knifeID <= 14) {
	    		// Bayonets
	    		handsBayonet.SetActive(true);

	    		mats = bayonet1_vis.materials;
				mats[0] = knife_invset[knifeID - 1];
				bayonet1_vis.materials = mats;

	    		mats = bayonet2_vis.materials;
				mats[0] = gloves_invset[glovesID - 1];
				bayonet2_vis.materials = mats;
			}
			if (knifeID > 14 && knifeID <= 17) {
	    		// Butterfly knife
	    		handsButterfly.SetActive(true);

		    	mats = butterfly_vis.materials;
				mats[0] = knife_invset[knifeID - 1];
				mats[1] = gloves_invset[glovesID - 1];
				butterfly_vis.materials = mats;
			}

			if (knifeID > 17 && knifeID <= 20) {
	    		// Karambit
	    		handsKarambit.SetActive(true);

	    		mats = karambit_vis.materials;
				mats[0] = knife_invset[knifeID - 1];
				mats[1] = gloves_invset[glovesID - 1];
				karambit_vis.materials = mats;
			}

			// Wep
			if (knifeID > 20 && knifeID <= 22) {
	    		// Glock-18
	    		handsGlock18.SetActive(true);

	    		mats = glock18_vis1.materials;
				mats[0] = knife_invset[knifeID - 1];
				glock18_vis1.materials = mats;

	    		mats = glock18_vis2.materials;
				mats[0] = gloves_invset[glovesID - 1];
				glock18_vis2.materials = mats;
			}

			if (knifeID > 22 && knifeID <= 24) {
	    		// USP
	    		handsUSP.SetActive(true);

	    		mats = usp_vis1.materials;
				mats[0] = knife_invset[knifeID - 1];
				usp_vis1.materials = mats;

	    		mats = usp_vis2.materials;
				mats[0] = gloves_invset[glovesID - 1];
				usp_vis2.materials = mats;
			}

			if (knifeID > 24 && knifeID <= 26) {
	    		// AK-47
	    		handsAK47.SetActive(true);

	    		mats = ak47_vis1.materials;
				mats[0] = knife_invset[knifeID - 1];
				ak47_vis1.materials = mats;

	    		mats = ak47_vis2.materials;
				mats[0] = gloves_invset[glovesID - 1];
				ak47_vis2.materials = mats;
			}

			if (knifeID > 26 && knifeID <= 28) {
	    		// M4A1-S
	    		handsM4A1.SetActive(true);

	    		mats = m4a1_vis1.materials;
				mats[0] = knife_invset[knifeID - 1];
				m4a1_vis1.materials = mats;

	    		mats = m4a1_vis2.materials;
				mats[0] = gloves_invset[glovesID - 1];
				m4a1_vis2.materials = mats;
			}

			if (knifeID > 28 && knifeID <= 30) {
	    		// AWP
	    		handsAWP.SetActive(true);

	    		mats = awp_vis1.materials;
				mats[0] = knife_invset[knifeID - 1];
				awp_vis1.materials = mats;

	    		mats = awp_vis2.materials;
				mats[0] = gloves_invset[glovesID - 1];
				awp_vis2.materials = mats;
			}
	    }
    }

    /// <summary>
    /// Photon entry point for skin sync; the isMine check here and the one in setSkinsIDs both keep
    /// the owner's own hands unchanged.
    /// </summary>
    [PunRPC]
	void RPC_SyncSkins(int knifeID, int glovesID) {

		if (!this.photonView.isMine) {
			setSkinsIDs(knifeID, glovesID);
		}
	}

	/// <summary>
	/// Maps a scene name to its leaderboard ID; the second parameter is returned unchanged for an
	/// unknown scene, and SStart passes an empty string. clintmo_bhopriver and clintmo_bhoptoon map
	/// to IDs without the clintmo prefix.
	/// </summary>
	string set_MapID(string m, string map) {

		switch (m)
        {
            case "bhop_aeonflux":
            	map = "YOUR_LEADERBOARD_ID_bhop_aeonflux";
                break;
            case "bhop_avantura":
            	map = "YOUR_LEADERBOARD_ID_bhop_avantura";
                break;
            case "bhop_blocks":
            	map = "YOUR_LEADERBOARD_ID_bhop_blocks";
                break;
            case "bhop_cave":
            	map = "YOUR_LEADERBOARD_ID_bhop_cave";
                break;
            case "bhop_colorhop":
            	map = "YOUR_LEADERBOARD_ID_bhop_colorhop";
                break;
            case "bhop_continuous":
            	map = "YOUR_LEADERBOARD_ID_bhop_continuous";
                break;
            case "bhop_csr":
            	map = "YOUR_LEADERBOARD_ID_bhop_csr";
                break;
            case "bhop_darkstars":
            	map = "YOUR_LEADERBOARD_ID_bhop_darkstars";
                break;
            case "bhop_desert":
            	map = "YOUR_LEADERBOARD_ID_bhop_desert";
                break;
            case "bhop_easyaztec":
            	map = "YOUR_LEADERBOARD_ID_bhop_easyaztec";
                break;
            case "bhop_fabrit":
            	map = "YOUR_LEADERBOARD_ID_bhop_fabrit";
                break;
            case "bhop_flyblocks":
            	map = "YOUR_LEADERBOARD_ID_bhop_flyblocks";
                break;
            case "bhop_gamebox":
            	map = "YOUR_LEADERBOARD_ID_bhop_gamebox";
                break;
            case "bhop_iceberg":
            	map = "YOUR_LEADERBOARD_ID_bhop_iceberg";
                break;
            case "bhop_india":
            	map = "YOUR_LEADERBOARD_ID_bhop_india";
                break;
            case "bhop_terrainhop":
            	map = "YOUR_LEADERBOARD_ID_bhop_terrainhop";
                break;
            case "bhop_turm":
            	map = "YOUR_LEADERBOARD_ID_bhop_turm";
                break;
            case "bhop_walls":
            	map = "YOUR_LEADERBOARD_ID_bhop_walls";
                break;
            case "bkz_bhopaztec":
            	map = "YOUR_LEADERBOARD_ID_bkz_bhopaztec";
                break;
            case "bkz_goldbhop":
            	map = "YOUR_LEADERBOARD_ID_bkz_goldbhop";
                break;
            case "bkz_noob":
            	map = "YOUR_LEADERBOARD_ID_bkz_noob";
                break;
            case "bkz_volcanobhop":
            	map = "YOUR_LEADERBOARD_ID_bkz_volcanobhop";
                break;
            case "cg_coldbhop":
            	map = "YOUR_LEADERBOARD_ID_cg_coldbhop";
                break;
            case "clintmo_bhopriver":
            	map = "YOUR_LEADERBOARD_ID_bhopriver";
                break;
            case "clintmo_bhoptoon":
            	map = "YOUR_LEADERBOARD_ID_bhoptoon";
                break;
            case "cnd_flasherhop":
            	map = "YOUR_LEADERBOARD_ID_cnd_flasherhop";
                break;
            case "fu_plainhop":
            	map = "YOUR_LEADERBOARD_ID_fu_plainhop";
                break;
            case "infrahealth_bhop":
            	map = "YOUR_LEADERBOARD_ID_infrahealth_bhop";
                break;
            case "kzarg_longbhop":
            	map = "YOUR_LEADERBOARD_ID_kzarg_longbhop";
                break;
            case "kzeed_prohop":
            	map = "YOUR_LEADERBOARD_ID_kzeed_prohop";
                break;
            case "kzm_fatalisbhop":
            	map = "YOUR_LEADERBOARD_ID_kzm_fatalisbhop";
                break;
            case "mtd_mazebhop":
            	map = "YOUR_LEADERBOARD_ID_mtd_mazebhop";
                break;
            case "py_bunnz":
            	map = "YOUR_LEADERBOARD_ID_py_bunnz";
                break;
            case "shtkz_bhoprun":
            	map = "YOUR_LEADERBOARD_ID_shtkz_bhoprun";
                break;
            case "tundra_bhop":
            	map = "YOUR_LEADERBOARD_ID_tundra_bhop";
                break;
            case "bhkz_bronzebhop":
            	map = "YOUR_LEADERBOARD_ID_bhkz_bronzebhop";
                break;
            case "bhop_adventure":
            	map = "YOUR_LEADERBOARD_ID_bhop_adventure";
                break;
            case "bhop_bloody":
            	map = "YOUR_LEADERBOARD_ID_bhop_bloody";
                break;
            case "bhop_brk":
            	map = "YOUR_LEADERBOARD_ID_bhop_brk";
                break;
            case "bhop_eazy":
            	map = "YOUR_LEADERBOARD_ID_bhop_eazy";
                break;
            case "bhop_first":
            	map = "YOUR_LEADERBOARD_ID_bhop_first";
                break;
            case "bhop_max":
            	map = "YOUR_LEADERBOARD_ID_bhop_max";
                break;
            case "bhop_molwiz":
            	map = "YOUR_LEADERBOARD_ID_bhop_molwiz";
                break;
            case "bhop_pedreiro":
            	map = "YOUR_LEADERBOARD_ID_bhop_pedreiro";
                break;
            case "bhop_platinum":
            	map = "YOUR_LEADERBOARD_ID_bhop_platinum";
 				break;
            case "bhop_poolday":
            	map = "YOUR_LEADERBOARD_ID_bhop_poolday";
                break;
            case "bhop_sand":
            	map = "YOUR_LEADERBOARD_ID_bhop_sand";
                break;
            case "bhop_tatueugen":
            	map = "YOUR_LEADERBOARD_ID_bhop_tatueugen";
                break;
            case "bhop_training":
            	map = "YOUR_LEADERBOARD_ID_bhop_training";
                break;
            case "bhop_trainingfun":
            	map = "YOUR_LEADERBOARD_ID_bhop_trainingfun";
                break;
            case "bkz_nightlife":
            	map = "YOUR_LEADERBOARD_ID_bkz_nightlife";
                break;
            case "jro_snowcrate":
            	map = "YOUR_LEADERBOARD_ID_jro_snowcrate";
                break;
            case "kzarg_grassland":
            	map = "YOUR_LEADERBOARD_ID_kzarg_grassland";
                break;
            case "kzbr_cartoonbhop":
            	map = "YOUR_LEADERBOARD_ID_kzbr_cartoonbhop";
                break;
        }

		return map;
	}

	/// <summary>
	/// Par time in whole seconds per scene, with the second parameter returned for unknown scenes.
	/// bhop_gamebox is 0, so no time is under it and its reward always comes from the lowest tier,
	/// 12 with its coefficient 25.
	/// </summary>
	int set_MapTime(string m, int time) {

		switch (m)
        {
            case "bhop_aeonflux":
                time = 37;
                break;
            case "bhop_avantura":
                time = 89;
                break;
            case "bhop_blocks":
                time = 55;
                break;
            case "bhop_cave":
                time = 46;
                break;
            case "bhop_colorhop":
                time = 92;
                break;
            case "bhop_continuous":
                time = 45;
                break;
            case "bhop_csr":
                time = 59;
                break;
            case "bhop_darkstars":
                time = 128;
                break;
            case "bhop_desert":
                time = 83;
                break;
            case "bhop_easyaztec":
                time = 69;
                break;
            case "bhop_fabrit":
                time = 38;
                break;
            case "bhop_flyblocks":
                time = 44;
                break;
            case "bhop_gamebox":
                time = 0;
                break;
            case "bhop_iceberg":
                time = 40;
                break;
            case "bhop_india":
                time = 53;
                break;
            case "bhop_terrainhop":
                time = 36;
                break;
            case "bhop_turm":
                time = 89;
                break;
            case "bhop_walls":
                time = 96;
                break;
            case "bkz_bhopaztec":
                time = 77;
                break;
            case "bkz_goldbhop":
                time = 91;
                break;
            case "bkz_noob":
                time = 10;
                break;
            case "bkz_volcanobhop":
                time = 121;
                break;
            case "cg_coldbhop":
                time = 69;
                break;
            case "clintmo_bhopriver":
                time = 22;
                break;
            case "clintmo_bhoptoon":
                time = 44;
                break;
            case "cnd_flasherhop":
                time = 105;
                break;
            case "fu_plainhop":
                time = 237;
                break;
            case "infrahealth_bhop":
                time = 22;
                break;
            case "kzarg_longbhop":
                time = 69;
                break;
            case "kzeed_prohop":
                time = 74;
                break;
            case "kzm_fatalisbhop":
                time = 15;
                break;
            case "mtd_mazebhop":
                time = 38;
                break;
            case "py_bunnz":
                time = 51;
                break;
            case "shtkz_bhoprun":
                time = 23;
                break;
            case "tundra_bhop":
                time = 216;
                break;
            case "bhkz_bronzebhop":
                time = 100;
                break;
            case "bhop_adventure":
                time = 100;
                break;
            case "bhop_bloody":
                time = 100;
                break;
            case "bhop_brk":
                time = 100;
                break;
            case "bhop_eazy":
                time = 100;
                break;
            case "bhop_first":
                time = 100;
                break;
            case "bhop_max":
                time = 100;
                break;
            case "bhop_molwiz":
                time = 100;
                break;
            case "bhop_pedreiro":
                time = 100;
                break;
            case "bhop_platinum":
                time = 100;
        		break;
            case "bhop_poolday":
                time = 100;
                break;
            case "bhop_sand":
                time = 100;
                break;
            case "bhop_tatueugen":
                time = 100;
                break;
            case "bhop_training":
                time = 100;
                break;
            case "bhop_trainingfun":
                time = 100;
                break;
            case "bkz_nightlife":
                time = 100;
                break;
            case "jro_snowcrate":
                time = 100;
                break;
            case "kzarg_grassland":
                time = 100;
                break;
            case "kzbr_cartoonbhop":
                time = 100;
                break;
        }

		return time;
	}

	/// <summary>
	/// Reward coefficient per scene, 25, 50 or 100 here, widened to float in mapCoef.
	/// bhop_adventure, bhop_trainingfun and kzarg_grassland are not listed, so they get the
	/// fallback 0 and rewardCount gives only the par-based 10 for their 100 s par in every tier.
	/// </summary>
	int set_MapCoef(string m, int coef) {

		switch (m)
        {
            case "bhop_aeonflux":
                coef = 100;
                break;
            case "bhop_avantura":
                coef = 25;
                break;
            case "bhop_blocks":
                coef = 25;
                break;
            case "bhop_cave":
                coef = 25;
                break;
            case "bhop_colorhop":
                coef = 50;
                break;
            case "bhop_continuous":
                coef = 25;
                break;
            case "bhop_csr":
                coef = 25;
                break;
            case "bhop_darkstars":
                coef = 50;
                break;
            case "bhop_desert":
                coef = 100;
                break;
            case "bhop_easyaztec":
                coef = 50;
                break;
            case "bhop_fabrit":
                coef = 25;
                break;
            case "bhop_flyblocks":
                coef = 25;
                break;
            case "bhop_gamebox":
                coef = 25;
                break;
            case "bhop_iceberg":
                coef = 50;
                break;
            case "bhop_india":
                coef = 100;
                break;
            case "bhop_terrainhop":
                coef = 25;
                break;
            case "bhop_turm":
                coef = 50;
                break;
            case "bhop_walls":
                coef = 50;
                break;
            case "bkz_bhopaztec":
                coef = 50;
                break;
            case "bkz_goldbhop":
                coef = 50;
                break;
            case "bkz_noob":
                coef = 25;
                break;
            case "bkz_volcanobhop":
                coef = 50;
                break;
            case "cg_coldbhop":
                coef = 50;
                break;
            case "clintmo_bhopriver":
                coef = 25;
                break;
            case "clintmo_bhoptoon":
                coef = 25;
                break;
            case "cnd_flasherhop":
                coef = 100;
                break;
            case "fu_plainhop":
                coef = 100;
                break;
            case "infrahealth_bhop":
                coef = 25;
                break;
            case "kzarg_longbhop":
                coef = 25;
                break;
            case "kzeed_prohop":
                coef = 100;
                break;
            case "kzm_fatalisbhop":
                coef = 25;
                break;
            case "mtd_mazebhop":
                coef = 50;
                break;
            case "py_bunnz":
                coef = 50;
                break;
            case "shtkz_bhoprun":
                coef = 25;
                break;
            case "tundra_bhop":
                coef = 100;
                break;
            case "bhkz_bronzebhop":
                coef = 100;
                break;
            case "bhop_bloody":
                coef = 25;
                break;
            case "bhop_brk":
                coef = 50;
                break;
            case "bhop_first":
                coef = 50;
                break;
            case "bhop_max":
                coef = 50;
                break;
            case "bhop_molwiz":
                coef = 100;
                break;
            case "bhop_pedreiro":
                coef = 50;
                break;
            case "bhop_platinum":
                coef = 50;
        		break;
            case "bhop_poolday":
                coef = 25;
                break;
            case "bhop_sand":
                coef = 25;
                break;
            case "bhop_tatueugen":
                coef = 25;
                break;
            case "bhop_training":
                coef = 25;
                break;
            case "bkz_nightlife":
                coef = 25;
                break;
            case "jro_snowcrate":
                coef = 50;
                break;
            case "kzbr_cartoonbhop":
                coef = 25;
                break;
        }

		return coef;
	}
}
