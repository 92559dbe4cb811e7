/*
 * Drives a surf run: the game starts paused and unpauses on the first touch, the player yaws from
 * on-screen buttons, and contact with surfaces pushes it forward. Touch counts and button states
 * arrive through the public button methods, and Update turns them into a turn direction and
 * advances the timer in Globals.Time. Hitting a Deadly collider pauses on the death screen.
 * Hitting a Finish collider stores the scene's best time and pauses on the finish screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SurfController : MonoBehaviour
{
    public Camera main_cam;

    Rigidbody player;

    public float defSpeed = 6;
	public float speedMax = 100;
	public float speed = 6;

	public float gravity = 15;
    public float sensitivity = 3;

	public float bonusSpeed = 10;

    private Text secondsText;

    private Vector3 velocity;
    public bool isStarted;
    public GameObject startText;
    public GameObject deadScreen;
    public GameObject finishScreen;

    public bool Rewarded = true;

    public int touches = 0;
    public int lastTouchId = 0;
    public bool leftBtn = false;
    public bool rightBtn = false;

    public Text speedUI;
    public Text gravityUI;
    public Text sensitivityUI;
    public Text fieldofviewUI;
    public Text bonusspeedUI;
    public Text yourtimeUI;
    public Text besttimeUI;
    public Text wrtimeUI;

    void Start()
    {
        touches = 0;
        lastTouchId = 0;
        leftBtn = false;
        rightBtn = false;
        player = GetComponent<Rigidbody>();
        secondsText = GameObject.Find("SecondsText").GetComponent<Text>();
        Globals.Time = 0;

        Globals.LastLevel = SceneManager.GetActiveScene().name;

        gravityUI.text = gravity.ToString();
        sensitivityUI.text = sensitivity.ToString();
        fieldofviewUI.text = main_cam.fieldOfView.ToString();
        bonusspeedUI.text = bonusSpeed.ToString();

        isStarted = false;
		startText.SetActive(true);
		// A timeScale of 0 freezes physics and deltaTime; Update still runs and sets it back to 1
		// on the first touch.
		Time.timeScale = 0f;
	}

	void Dead()
    {
		deadScreen.SetActive(true);
		Time.timeScale = 0f;
    }

    void Finish()
    {
		finishScreen.SetActive(true);
		// The best time is stored under the scene name. GetFloat returns 0 for a missing key, so
		// on a first run the first check fails and the second one stores the time.
		if (PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name) > Globals.Time)
		{
			PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name, (float)System.Math.Round(Globals.Time, 2));
		}
		if (PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name) == 0)
		{
			PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name, (float)System.Math.Round(Globals.Time, 2));
		}
		yourtimeUI.text = secondsText.text;
		besttimeUI.text = PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name) + " s";
    	PlayerPrefs.Save();
		Time.timeScale = 0f;
    }

    void OnCollisionEnter(Collision hit)
    {
        // Gravity is off while touching any surface and comes back on in OnCollisionExit.
        GetComponent<Rigidbody>().useGravity = false;
        Debug.Log("enter");
        if (hit.collider.CompareTag("Deadly"))
        {
            Dead();
            Debug.Log("kee");
        }	else
		if (hit.collider.CompareTag("Finish"))
		{
			Finish();
			Debug.Log("kee");
		}
	}

    public void AddTouch()
    {
        touches++;
    }

    public void DropTouch()
    {
        touches--;
    }

    public void lastTouch(int i)
    {
        lastTouchId = i;
    }

    public void leftStrafeOn()
    {
        leftBtn = true;
    }

    public void rightStrafeOn()
    {
        rightBtn = true;
    }

    public void leftStrafeOff()
    {
        leftBtn = false;
    }

    public void rightStrafeOff()
    {
        rightBtn = false;
    }

    void OnCollisionStay()
    {
		// speed comes from the last FixedUpdate, so the forward push stops once the velocity
		// magnitude exceeds speedMax.
		if (speed <= speedMax)
			GetComponent<Rigidbody>().AddForce(transform.forward * defSpeed, ForceMode.VelocityChange);
    }

    void OnCollisionExit()
    {
        GetComponent<Rigidbody>().useGravity = true;
        Debug.Log("exit");
    }

    // Update is called once per frame
    void Update()
	{
		if (isStarted == false)
        {
            if (touches > 0)
            {
                isStarted = true;
			startText.SetActive(false);
			Time.timeScale = 1f;
            }
        }
        int i = 0;
        if (touches == 1)
        {
            if (leftBtn)
            {
                i = -1;
            }
            if (rightBtn)
            {
                i = 1;
            }
        }
        // With two fingers down, the last touch id picks the direction: 1 gives -1 and 2 gives 1.
        // With one finger, rightBtn wins if both buttons are set.
        if (touches == 2)
        {
            if (lastTouchId == 1)
            {
                i = -1;
            }
            if (lastTouchId == 2)
            {
                i = 1;
            }
        }
        if (touches == 0)
        {
            lastTouchId = 0;
        }

        // The yaw rate is 60 times sensitivity degrees per second; at sensitivity 3, i = 1 turns
        // 180 degrees per second.
        player.transform.Rotate(0, (i * Time.deltaTime) * (60 * sensitivity), 0);
		Globals.Time += Time.deltaTime;
        secondsText.text = System.Math.Round(Globals.Time, 2) + " s";
    }

    void FixedUpdate()
    {
        speed = player.velocity.magnitude;
        speedUI.text = speed.ToString();
    }
}
