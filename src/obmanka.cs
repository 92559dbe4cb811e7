/*
 * Connects scene UI to the local player's BHopController once an object named "playa_local"
 * appears. It then hands the controller the HUD objects, hides the loading panel and calls SStart.
 * Public methods are UI targets that forward to that controller, to the gameManager on
 * "Directional Light", or to Photon. changeMode switches Globals to spectator view and leaves the
 * room; when Photon reports the lobby, the current scene is reloaded in the new mode. Connection
 * failures load "menu".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class obmanka: MonoBehaviour{
    [HideInInspector]public BHopController bhop_controller;
    private bool isSet;
    public GameObject countFPS;
    public GameObject startText;
    public GameObject blackScreen;
    public GameObject deadScreen;
    public GameObject finishScreen;

    public Text yourtimeUI;
    public Text besttimeUI;
    public Text rewardUI;

    public GameObject useButtons_panel;
    public GameObject useJoystick_panel;
    public GameObject loading_panel;

    [HideInInspector] public gameManager gm_Manager;
    public GameObject chMode_btn;

    public Text speedUI;
    public Text boostUI;
    public Text graviUI;

    // Use this for initialization
    void Start () {
    	loading_panel.SetActive (true);
        // Found by object name; if "Directional Light" is missing, this line throws.
        gm_Manager = GameObject.Find ("Directional Light").GetComponent (typeof(gameManager)) as gameManager;
        if (Globals.isMP_SpectatorHost || Globals.isMP_SpectatorView) {
        	chMode_btn.SetActive (true);
        } else {
        	chMode_btn.SetActive (false);
        }
    }
    void Update () {
        if (!isSet) {
            // The local player may spawn after this object, so the search repeats every frame
            // until found; isSet then stops both search and handoff.
            if (GameObject.Find ("playa_local") != null) {
                bhop_controller = GameObject.Find ("playa_local").GetComponent (typeof(BHopController)) as BHopController;
            }
        }
        if (!isSet && bhop_controller != null) {
            bhop_controller.countFPS = countFPS;
            bhop_controller.startText = startText;
            bhop_controller.blackScreen = blackScreen;
            bhop_controller.deadScreen = deadScreen;
            bhop_controller.finishScreen = finishScreen;
            bhop_controller.yourtimeUI = yourtimeUI;
            bhop_controller.besttimeUI = besttimeUI;
            bhop_controller.rewardUI = rewardUI;
            bhop_controller.useButtons_panel = useButtons_panel;
            bhop_controller.useJoystick_panel = useJoystick_panel;
            isSet = true;
            loading_panel.SetActive (false);
            // Called only after every HUD reference is assigned, so the controller starts with its
            // UI in place.
            bhop_controller.SStart ();
        }
    }

    public void setSpeed(float n){
        bhop_controller.setSpeed(n);
        // The label shows the controller's stored field after the call, in fixed-point format, not
        // the raw n.
        speedUI.text = bhop_controller.defSpeed.ToString("F");
    }
    public void setBoost(float n){
        bhop_controller.setBoost(n);
        boostUI.text = bhop_controller.bonusSpeed.ToString("F");
    }
    public void setGravity(float n){
        bhop_controller.setGravity(n);
        graviUI.text = bhop_controller.gravity.ToString("F");
    }

    public void openRecords(){
        bhop_controller.openRecords();
    }

    public void AddTouch(){
        // These forwards expect the controller to have been found; until then bhop_controller is
        // null.
        bhop_controller.AddTouch();
    }
    public void DropTouch(){
        bhop_controller.DropTouch();
    }
    public void lastTouch(int i){
        bhop_controller.lastTouch(i);
    }

    public void leftStrafeOn()
    {
        bhop_controller.leftStrafeOn();
    }
    public void rightStrafeOn()
    {
        bhop_controller.rightStrafeOn();
    }

    public void leftStrafeOff()
    {
        bhop_controller.leftStrafeOff();
    }
    public void rightStrafeOff()
    {
        bhop_controller.rightStrafeOff();
    }

    public void joystickJump() {
    	bhop_controller.joystickJump ();
    }
    public void joystickNotJump() {
    	bhop_controller.joystickNotJump ();
    }
    public void resetGyro() {
    	bhop_controller.resetGyro ();
    }

    public void PauseOn(){
        gm_Manager.PauseOn();
    }
    public void PauseOff(){
        gm_Manager.PauseOff();
    }
    public void playerRespawn(){
        gm_Manager.playerRespawn();
    }
    public void gameRestart()
    {
        gm_Manager.gameRestart();
    }
    public void gameExit()
    {
    	gm_Manager.gameExit ();
    }

    public void changeMode()
    {
    	// Flags are set before leaving, so the scene reloaded from OnJoinedLobby starts as a
    	// spectator.
    	Globals.isMP_SpectatorHost = false;
    	Globals.isMP_SpectatorView = true;
    	PhotonNetwork.LeaveRoom ();
    }
    public void OnJoinedLobby() {
    	SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	public void OnConnectionFail(DisconnectCause cause) {
		SceneManager.LoadScene ("menu");
	}
	public void OnDisconnectedFromPhoton() {
		SceneManager.LoadScene ("menu");
	}
	public void OnFailedToConnectToPhoton(DisconnectCause cause) {
		SceneManager.LoadScene ("menu");
	}
}
