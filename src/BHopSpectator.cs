/*
 * Runs a networked spectator that follows one randomly chosen object tagged "Player". The owning
 * client turns on its own camera and audio listener, picks a target and tells the target's owner
 * by RPC when it connects and when it disconnects. A disconnect is also sent on switching targets,
 * on leaving and on a scene change. The owner also runs a local seconds counter on a UI text,
 * started and stopped by RPC_TimeStart and RPC_TimeStop with a time value. In first-person mode
 * the camera is copied onto the target's "FirstPersonCharacter" child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;

public class BHopSpectator: Photon.MonoBehaviour {
	public Camera sp_Camera;
	public AudioListener sp_Audio;
	public SpectatorCamera spectator_Camera;
	public GameObject[] tr_playas;
	public Transform target;
	public Transform target_cam;
	public bool isFpv;

	bool timeGo = false;
	float secondsCount;
	Text secondsText;

	[HideInInspector]public AdMobManager admob_Manager;
	void Awake(){
		// Subscribed here and removed in OnDestroy, so a scene change tells the current target's
		// owner that this spectator left.
		SceneManager.activeSceneChanged += OnSceneWasChanged; 
	}
	void OnSceneWasChanged(Scene sc1, Scene sc2){
		if (target){
			sendDisconnect(target.GetComponent<PhotonView>().owner);
		}
	}
	void OnDestroy() {
		SceneManager.activeSceneChanged -= OnSceneWasChanged;
	}
	public void Start() {
		admob_Manager = GetComponent(typeof(AdMobManager)) as AdMobManager;
		// Only the owning client looks through this spectator; remote copies keep camera and
		// listener off so they neither render nor add a second listener.
		if (photonView.isMine) {
				sp_Camera.enabled = true;
				sp_Audio.enabled = true;
				nextTarget ();
		} else {
			sp_Camera.enabled = false;
			sp_Audio.enabled = false;
		}

		if (GameObject.Find ("viewCanvas/SecondsText")) {
			secondsText = GameObject.Find ("viewCanvas/SecondsText").GetComponent (typeof(Text)) as Text;
			secondsText.text = "0.00 s";
		}
	}
	public void Update() {
		if (timeGo && photonView.isMine)
		{
			if (secondsText) {
				// Counts on from the time passed to RPC_TimeStart: t = 3.2 plus 0.5 s of frames
				// shows "3.7 s".
				secondsCount += Time.deltaTime;
				secondsText.text = Math.Round(secondsCount, 2) + " s";
			}
		}
	}
	public void nextTarget() {
		if (photonView.isMine) {
			// The old target's owner is told first, so it does not keep counting a spectator that
			// moved on.
			if (target) {
				sendDisconnect (target.GetComponent<PhotonView> ().owner);
			}
			tr_playas = GameObject.FindGameObjectsWithTag ("Player");
			if (tr_playas.Length > 0)
			{
				// The int overload of Random.Range excludes the upper bound, so the index stays in
				// 0..Length-1; the same target can be drawn again.
				target = tr_playas [UnityEngine.Random.Range (0, tr_playas.Length)].transform;
				target_cam = target.Find ("FirstPersonCharacter").transform;
				spectator_Camera.target = target;
				sendConnect (target.GetComponent<PhotonView> ().owner);
				print(target.GetComponent<PhotonView>().owner.NickName);
			}
		}
	}
	public void changeView() {
		if (photonView.isMine) {
			isFpv = !isFpv;
		}
	}
	void LateUpdate() {
		if (isFpv) {
			// LateUpdate runs after the target has moved this frame, so the copied pose is
			// current.
			sp_Camera.transform.position = target_cam.position;
			sp_Camera.transform.rotation = target_cam.rotation;
		}
	}
	public void sendConnect(PhotonPlayer pl) {
		if (photonView.isMine) {
			// Sent only to pl, with this spectator's nickname and view id so the receiver can tell
			// which spectator it is.
			target.GetComponent<PhotonView>().RPC("RPC_Connect", pl, photonView.owner.NickName, photonView.viewID);
		}
	}
	public void sendDisconnect(PhotonPlayer pl) {
		if (photonView.isMine) {
			target.GetComponent<PhotonView>().RPC("RPC_Disconnect", pl, photonView.owner.NickName, photonView.viewID);
		}
	}
	public void sendExit() {
		if (target){
			sendDisconnect (target.GetComponent<PhotonView> ().owner);
		}
	}
	[PunRPC]void RPC_TimeStart(float t) {
		// Both time handlers act only in spectator-view mode and only on the owning client.
		if (Globals.isMP_SpectatorView) {
			if (photonView.isMine) {
				timeGo = true;
				secondsCount = t;
			}
		}
	}
	[PunRPC]void RPC_TimeStop(float t) {
		if (Globals.isMP_SpectatorView) {
			if (photonView.isMine) {
				timeGo = false;
				secondsCount = t;
			}
		}
	}
	[PunRPC]void RPC_WantForShow() {
		if (Globals.isMP_SpectatorView) {
			if (photonView.isMine) {
				admob_Manager.GameOver();
			}
		}
	}
}
