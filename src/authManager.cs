/*
 * Boot scene that records whether the internet is reachable, turns Play Games sign-in on by
 * default, and moves to the menu scene. Runs that are offline, not on mobile, or opted out go
 * straight on. Otherwise authentication starts, and the menu is loaded by either a detected
 * sign-in, which also stores the user name as nickname, or a ten-second timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class authManager : MonoBehaviour
{

private bool haveAuth;
/// <summary>
/// Unused.
/// </summary>
private static Action<bool> fx;
void Awake()
{
Application.targetFrameRate = 60;
PlayGamesPlatform.Activate();
}

void Start()
{
if(!PlayerPrefs.HasKey("useGPGS"))
{
PlayerPrefs.SetInt("useGPGS", 1);
}

if(Application.internetReachability == NetworkReachability.NotReachable)
{
Globals.haveInternet = false;
}
else
{
Globals.haveInternet = true;
}

if(PlayerPrefs.GetInt("useGPGS") == 1)
{
if(Application.isMobilePlatform)
{
if(Application.internetReachability == NetworkReachability.NotReachable)
{
gameStart();
}
else
{

StartCoroutine("waitforStart");
// authenticate user:
Social.localUser.Authenticate((bool success) =>{
});


}
}
else
{
gameStart();
}
}
else
{
gameStart();
}
}

void FixedUpdate()
{
// haveAuth latches, so the nickname copy and scene load happen only once per signed-in session.
if(Social.localUser.authenticated && !haveAuth)
{
haveAuth = true;
Globals.nickname = Social.localUser.userName;
gameStart();
}
}

IEnumerator waitforStart()
{
yield return new WaitForSeconds(10.0f);
gameStart();
}

void gameStart()
{
SceneManager.LoadScene("menu");
}

}
