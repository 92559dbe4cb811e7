/*
 * The spectator counterpart of the UI bridge: Update searches for "spectator_local" until its
 * BHopSpectator is found, and the UI methods forward to it, to the gameManager on "Directional
 * Light", or to Photon. changeMode restores the host flags and leaves the room; on joining the
 * lobby the scene reloads, and connection failures load "menu".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class obmanka2: MonoBehaviour{
    [HideInInspector]public BHopSpectator bhop_spectator;
    private bool isSet;
	[HideInInspector] public gameManager gm_Manager;
	public GameObject chMode_btn;

	void Start () {
		gm_Manager = GameObject.Find ("Directional Light").GetComponent (typeof(gameManager)) as gameManager;
		if (Globals.isMP_SpectatorHost || Globals.isMP_SpectatorView) {
			chMode_btn.SetActive (true);
		} else {
			chMode_btn.SetActive (false);
		}
	}
	void Update () {
		if (!isSet) {
			if (GameObject.Find ("spectator_local") != null) {
				bhop_spectator = GameObject.Find ("spectator_local").GetComponent (typeof(BHopSpectator)) as BHopSpectator;
			}
		}
		if (!isSet && bhop_spectator != null) {
			isSet = true;
		}
    }

    public void gameExit()
    {
    	gm_Manager.gameExit ();
    }
    public void nextTarget()
    {
        bhop_spectator.nextTarget();
    }
    public void changeView()
    {
        bhop_spectator.changeView();
    }
    public void changeMode()
    {
    	Globals.isMP_SpectatorHost = true;
    	Globals.isMP_SpectatorView = false;
    	PhotonNetwork.LeaveRoom ();
    }
    public void sendExit() {
        // Sends the disconnect RPC to the followed player's owner before the spectator leaves.
        bhop_spectator.sendExit();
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
