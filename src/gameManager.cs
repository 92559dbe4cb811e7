/*
 * Runs a level session. It picks online or offline Photon mode, joins or creates a room whose kind
 * follows the Globals mode flags, then spawns either the local player or a spectator prefab. It
 * also handles pause, restart, respawn at the furthest checkpoint, exit to the menu, and the chat
 * overlay. Restart and respawn move playerLocal, which Update finds by name only after
 * OnJoinedRoom has spawned it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class gameManager : MonoBehaviour
{

public string chat_id;
public GameObject player;
public GameObject playerLocal;
/// <summary>
/// Taken from the scene's placeholder player in Start; restart, and respawn when no checkpoint is
/// set, put the spawned player back here.
/// </summary>
Vector3 playerStartPos;
Quaternion playerStartRot;

public GameObject[] respawn_point;
/// <summary>
/// Highest checkpoint index reached, where 0 means none, so playerRespawn moves the player to a
/// respawn point only when the index is above 0.
/// </summary>
public int lastrespID;

public GameObject startText;
public GameObject deadScreen;
public GameObject respSplash;

public ChatNewGui chatManager;

public GameObject play_canvas;
public GameObject view_canvas;

public GameObject loading_panel;

public PhotonView pl_photonView;

public soundTrigger[] sound_triggers;

bool isSet;

void Start()
{
respSplash.SetActive(false);
playerStartPos = player.transform.position;
playerStartRot = player.transform.rotation;

// Chat is bound here only when the chat canvas exists and the enableChat preference is 1; the null
// checks below skip chat calls when it is unbound.
if(GameObject.Find("CanvasChat") != null && PlayerPrefs.GetInt("enableChat") == 1)
{
chatManager = GameObject.Find("CanvasChat").GetComponent(typeof(ChatNewGui)) as ChatNewGui;
}
chatEnable();

// Online mode needs a signed-in user and no offline flag, except in the Windows editor. Otherwise
// offline mode is set and the room-creation callback is called directly, so no lobby event is
// awaited.
if(!Globals.isOffline && Social.localUser.authenticated)
{
PhotonNetwork.offlineMode = false;
OnJoinedLobby();
}
else
{
if(Application.platform == RuntimePlatform.WindowsEditor)
{
PhotonNetwork.offlineMode = false;
OnJoinedLobby();
}
else
{
PhotonNetwork.offlineMode = true;
OnPhotonRandomJoinFailed();
}
}

play_canvas = GameObject.Find("gameCanvas");
view_canvas = GameObject.Find("viewCanvas");
loading_panel = GameObject.Find("viewCanvas/loading_panel");

if(Globals.isOffline || Globals.isSpeedrun || Globals.isMP_Shadows || Globals.isMP_SpectatorHost)
{
play_canvas.SetActive(true);
view_canvas.SetActive(false);
}

if(Globals.isMP_SpectatorView)
{
play_canvas.SetActive(false);
view_canvas.SetActive(true);

loading_panel.SetActive(true);
}
}

void Update()
{
if(!isSet)
{
// Searches by name each frame until the object spawned in OnJoinedRoom appears, then stops through
// isSet.
if(GameObject.Find("playa_local") != null)
{
playerLocal = GameObject.Find("playa_local");

pl_photonView = GameObject.Find("playa_local").GetComponent(typeof(PhotonView)) as PhotonView;

isSet = true;
}
}
}

public void PauseOn()
{
if(chatManager != null)
{
chatManager.openChat();
}
// status_last is set to 2 here, back to 1 on resume, restart or respawn, and to 5 on exit, only
// for a spectator host.
Time.timeScale = 0.0000001f;

if(Globals.isMP_SpectatorHost)
{
Globals.status_last = 2;
}
}
public void PauseOff()
{
if(chatManager != null)
{
chatManager.closeChat();
}

// While the start text is still showing, the time scale is left near zero.
if(!startText.activeSelf)
{
Time.timeScale = 1f;
}

if(Globals.isMP_SpectatorHost)
{
Globals.status_last = 1;
}
}

public void gameRestart()
{
Globals.Dead = false;
Globals.Finish = false;
if(chatManager != null)
{
chatManager.closeChat();
}
// Unlike playerRespawn, restart also clears the checkpoint, resets Globals.Time and rearms every
// sound trigger.
lastrespID = 0;
playerLocal.transform.position = playerStartPos;
playerLocal.transform.rotation = playerStartRot;
Globals.Time = 0.0000001f;
deadScreen.SetActive(false);

Time.timeScale = 1f;

if(Globals.isMP_SpectatorHost)
{
Globals.status_last = 1;
}

foreach (soundTrigger st in sound_triggers) {
st.isPlayed = false;
}
}
public void gameExit()
{
if(Globals.isMP_SpectatorHost)
{
Globals.status_last = 5;
}
Globals.Dead = false;
Globals.Finish = false;
if(chatManager != null)
{
chatManager.closeChat();
chatDisable();
}
PlayerPrefs.Save();

// The time scale is set back to 1 before leaving, so the menu does not start with the near-zero
// pause scale.
Time.timeScale = 1f;
SceneManager.LoadScene("menu");
PhotonNetwork.Disconnect();
}

public void playerRespawn()
{
Globals.Dead = false;
Globals.Finish = false;
if(chatManager != null)
{
chatManager.closeChat();
}
// For example, with lastrespID 3 the player moves to respawn_point[3]; with 0 it goes back to the
// saved start pose.
if(lastrespID > 0)
{
playerLocal.transform.position = respawn_point[lastrespID].transform.position;
playerLocal.transform.rotation = respawn_point[lastrespID].transform.rotation;
}
else
{
playerLocal.transform.position = playerStartPos;
playerLocal.transform.rotation = playerStartRot;	
}
deadScreen.SetActive(false);

Time.timeScale = 1f;

if(Globals.isMP_SpectatorHost)
{
Globals.status_last = 1;
}
}

public void setRespawn(int resp, PhotonView ph_v)
{
// Only the local player's view counts, and only a higher index advances, so touching checkpoint 2
// after 4 changes nothing and shows no splash.
if(ph_v && ph_v.isMine)
{
if(lastrespID < resp)
{
lastrespID = resp;
StartCoroutine("checkpointSplash");
}
}
}

IEnumerator checkpointSplash()
{
respSplash.SetActive(true);
yield return new WaitForSeconds(1);
respSplash.SetActive(false);
}

public void chatEnable()
{
if(chatManager != null)
{
// Chat joins a channel named after the active scene with chat_id, only when signed in or in the
// Windows editor.
if(Social.localUser.authenticated || Application.platform == RuntimePlatform.WindowsEditor)
{

chatManager.EnableChat(SceneManager.GetActiveScene().name, chat_id);
}
}
}

public void chatDisable()
{
if(chatManager != null)
{
chatManager.DisableChat();
}
}

public void openTerms()
{
Application.OpenURL("http://game-site.example/termsofuse.htm");
}

public void openPrivacy()
{
Application.OpenURL("http://game-site.example/privacypolicy.htm");
}

void OnJoinedLobby()
{
// Spectator rooms are keyed by scene name and expose map in lobby listings. Shadows mode joins any
// random room, and a failed random join lands in OnPhotonRandomJoinFailed.
RoomOptions roomOptions = new RoomOptions(){isOpen=true, isVisible=true, maxPlayers=100, CustomRoomProperties = new ExitGames.Client.Photon.Hashtable{{"map", SceneManager.GetActiveScene().name}}, CustomRoomPropertiesForLobby = new string[]{"map"}};
TypedLobby typedLobby = new TypedLobby();

if(Globals.isOffline || Globals.isSpeedrun)
{
PhotonNetwork.offlineMode = true;
OnPhotonRandomJoinFailed();
}
if(Globals.isMP_Shadows)
{
PhotonNetwork.JoinRandomRoom();
}
if(Globals.isMP_SpectatorHost)
{
PhotonNetwork.JoinOrCreateRoom(SceneManager.GetActiveScene().name, roomOptions, typedLobby);
}
if(Globals.isMP_SpectatorView)
{
PhotonNetwork.JoinOrCreateRoom(SceneManager.GetActiveScene().name, roomOptions, typedLobby);
}
}

void OnPhotonRandomJoinFailed()
{
RoomOptions roomOptions = new RoomOptions(){isOpen=true, isVisible=true, maxPlayers=32};
TypedLobby typedLobby = new TypedLobby();
if(Globals.isOffline || Globals.isSpeedrun)
{
PhotonNetwork.CreateRoom(SceneManager.GetActiveScene().name, roomOptions, typedLobby);
}
if(Globals.isMP_Shadows)
{
// Shadows rooms get a random numeric suffix, so players on the same map usually create rooms with
// different names.
PhotonNetwork.CreateRoom(SceneManager.GetActiveScene().name+Random.Range(0f, 1000000f).ToString(), roomOptions, typedLobby);
}
if(Globals.isMP_SpectatorHost)
{
roomOptions = new RoomOptions(){isOpen=true, isVisible=true, maxPlayers=32, CustomRoomProperties = new ExitGames.Client.Photon.Hashtable{{"map", SceneManager.GetActiveScene().name}}, CustomRoomPropertiesForLobby = new string[]{"map"}};
// A spectator host's room is named after their nickname.
PhotonNetwork.CreateRoom(Globals.nickname, roomOptions, typedLobby);
}
// A viewer reaches this path only through Start's offline branch, and it then exits to the menu.
if(Globals.isMP_SpectatorView)
{
gameExit();
}
}

void OnJoinedRoom()
{
// Players get the bhop controller with their own cameras and audio on and their body hidden; the
// name playa_local is what Update searches for. Viewers get a spectator prefab, and the loading
// panel is hidden.
if(Globals.isOffline || Globals.isSpeedrun || Globals.isMP_Shadows || Globals.isMP_SpectatorHost)
{
PhotonNetwork.playerName = Globals.nickname;
GameObject p = PhotonNetwork.Instantiate("FPSControllerBhop", player.transform.position, player.transform.rotation, 0);
p.name = "playa_local";

BHopController bh_c = p.GetComponent(typeof(BHopController)) as BHopController;
bh_c.playa_cam.enabled = true;
bh_c.playa_cam2.enabled = true;

bh_c.playa_audio.enabled = true;
bh_c.player_body.SetActive(false);
}
if(Globals.isMP_SpectatorView)
{
PhotonNetwork.playerName = Globals.nickname;
GameObject p = PhotonNetwork.Instantiate("FPSControllerSpectator", player.transform.position, player.transform.rotation, 0);
p.name = "spectator_local";

loading_panel.SetActive(false);
}
}

void OnPhotonPlayerConnected()
{

}

void OnPhotonPlayerDisconnected()
{		
}

}
