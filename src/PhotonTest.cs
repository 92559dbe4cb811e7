/*
 * Connects to Photon and joins a random room from the lobby. If that fails, it creates an open,
 * visible room for up to 32 players. On joining, it sets the Photon player name from
 * Globals.nickname.
 */
using UnityEngine;

public class PhotonTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ConnectToServer ();
	}

	void ConnectToServer(){
		print ("Connecting To Photon Server");
		PhotonNetwork.ConnectUsingSettings ("2.1");
	}

	void OnJoinedLobby(){
		print ("Joined Lobby");
		PhotonNetwork.JoinRandomRoom ();
	}
	void OnPhotonRandomJoinFailed(){
		RoomOptions ro = new RoomOptions ();

		ro.isOpen = true;
		ro.isVisible = true;
		ro.maxPlayers = 32;
		TypedLobby typedLobby = new TypedLobby();

		// The float overload of Random.Range gives a fractional number, so the room name carries
		// its decimal text.
		PhotonNetwork.CreateRoom ("bhop_aeonflux_" + Random.Range(0, 1000000f).ToString(), ro, typedLobby);
	}
	void OnJoinedRoom(){
		print ("Joined Room");
		PhotonNetwork.playerName = Globals.nickname;
	}
	void OnPhotonPlayerConnected(){
	}
	void OnPhotonPlayerDisconnected() {
	}
	[PunRPC]void toLeft(){
	}
	[PunRPC]void toRight(){
	}
	[PunRPC]void Jump(){
	}
}
