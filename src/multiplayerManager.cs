using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu side of the modes: each start sets exactly one mode flag and loads the chosen map. The
/// client connects on menu start, since the level's online path expects it in the lobby.
/// </summary>
public class multiplayerManager : MonoBehaviour
{

void Start()
{
PhotonNetwork.ConnectUsingSettings("2.1");
}

void setMode(bool offline, bool speedrun, bool shadows, bool host, bool view)
{
Globals.isOffline = offline;
Globals.isSpeedrun = speedrun;
Globals.isMP_Shadows = shadows;
Globals.isMP_SpectatorHost = host;
Globals.isMP_SpectatorView = view;
}

public void playOffline(string map)
{
setMode(true, false, false, false, false);
SceneManager.LoadScene(map);
}

public void playSpeedrun(string map)
{
setMode(false, true, false, false, false);
SceneManager.LoadScene(map);
}

public void playShadows(string map)
{
setMode(false, false, true, false, false);
SceneManager.LoadScene(map);
}

public void playSpectatorHost(string map)
{
setMode(false, false, false, true, false);
SceneManager.LoadScene(map);
}

/// <summary>
/// Watches the room that a spectatorConnect entry picked.
/// </summary>
public void playSpectatorView()
{
setMode(false, false, false, false, true);
SceneManager.LoadScene(Globals.MP_SpectatorViewMap);
}

}
