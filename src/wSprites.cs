/*
 * Holds five serializable sprite arrays that Unity can show in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class WSprites 
{
	public Sprite[] pointsW;
	public Sprite[] blueW;
	public Sprite[] purpleW;
	public Sprite[] pinkW;
	public Sprite[] redW;
}
