/*
 * Fills four Text labels at Start with fixed English messages about Google Play Game Services: a
 * usage label, its description and two not-connected errors.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Models;
using SA.Android.GooglePlay;

public class platformManager : MonoBehaviour {


	public Text using_text;
	public Text descr_text;
	public Text error1_text;
	public Text error2_text;

	// Use this for initialization
	void Start () {

		using_text.text = "Use Google Play Game Services";
		descr_text.text = "Google Play Game Services is required for Leaderboards, Achievements and Multiplayer.";
		error1_text.text = "You are not connected to Google Play Game Services.";
		error2_text.text = "You need to enable \"Use Google Play Game Services\" in Settings.";
	}
}
