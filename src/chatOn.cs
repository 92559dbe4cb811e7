/*
 * Initializes Globals, limits auto-rotation to the two landscape orientations, then loads the auth
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class chatOn : MonoBehaviour
{

void Start()
{
Globals.Start();
Screen.autorotateToPortrait = false;
Screen.autorotateToPortraitUpsideDown = false;
Screen.autorotateToLandscapeLeft = true;
Screen.autorotateToLandscapeRight = true;
Screen.orientation = ScreenOrientation.AutoRotation;

SceneManager.LoadScene("auth");
}

}
