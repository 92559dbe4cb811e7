/*
 * Connects to Photon and prints the player count on joining the lobby.
 */
using UnityEngine;

public class checkCCUs : MonoBehaviour
{

void Start()
{
ConnectToServer();
}

void ConnectToServer()
{
PhotonNetwork.ConnectUsingSettings("2.1");
}

void OnJoinedLobby()
{
print(PhotonNetwork.countOfPlayers);
}

}
