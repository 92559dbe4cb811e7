/*
 * Decides from a stored subscription expiry whether ads are off, then shows either the remove-ads
 * or the restore button on up to three button pairs. subscribeSuccess stores an expiry 30 days
 * ahead and subscribeFailed deletes it; both close the panel, re-enable its buttons and rerun
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class NoAdsHandler : MonoBehaviour {
	public GameObject subscription_panel;
	public Button accept_btn;
	public Button decline_btn;
	public GameObject removeads_btn1;
	public GameObject restore_btn1;
	public GameObject removeads_btn2;
	public GameObject restore_btn2;
	public GameObject removeads_btn3;
	public GameObject restore_btn3;

	void Start(){
		if (PlayerPrefs.HasKey("subcribeTime")){
			System.DateTime previousTime = System.Convert.ToDateTime(PlayerPrefs.GetString ("subcribeTime"));
			System.DateTime currentTime = System.DateTime.Now;
			// The stored value is the expiry, so this is time remaining. With 2 days 3 hours left,
			// Days is 2 and ads stay off; under one full day left, or past expiry, turns ads on
			// and deletes the key.
			System.TimeSpan timerNum= previousTime.Subtract(currentTime);
			if (timerNum.Days >= 1){
				Globals.noAds = true;
			}
			else{
				Globals.noAds = false;
				PlayerPrefs.DeleteKey ("subcribeTime");
			}
		}else{
			Globals.noAds = false;
		}
		if (!Globals.noAds){
			// A pair is toggled only when both objects are assigned, so a scene may wire fewer
			// than three.
			if (removeads_btn1 && restore_btn1){
				removeads_btn1.SetActive (true);
				restore_btn1.SetActive (false);
			}
			if (removeads_btn2 && restore_btn2){
				removeads_btn2.SetActive (true);
				restore_btn2.SetActive (false);
			}
			if (removeads_btn3 && restore_btn3){
				removeads_btn3.SetActive (true);
				restore_btn3.SetActive (false);
			}
		}
		else{
			if (removeads_btn1 && restore_btn1){
				removeads_btn1.SetActive (false);
				restore_btn1.SetActive (true);
			}
			if (removeads_btn2 && restore_btn2){
				removeads_btn2.SetActive (false);
				restore_btn2.SetActive (true);
			}
			if (removeads_btn3 && restore_btn3){
				removeads_btn3.SetActive (false);
				restore_btn3.SetActive (true);
			}
		}
		PlayerPrefs.Save ();
	}
	public void subscribeSuccess(){
		PlayerPrefs.SetString("subcribeTime", System.Convert.ToString(System.DateTime.Now.AddDays(30)));
		PlayerPrefs.Save ();
		subscription_panel.SetActive (false);
		accept_btn.interactable = true;
		decline_btn.interactable = true;
		Start ();
	}
	public void subscribeFailed(){
		PlayerPrefs.DeleteKey ("subcribeTime");
		PlayerPrefs.Save ();
		subscription_panel.SetActive (false);
		accept_btn.interactable = true;
		decline_btn.interactable = true;
		Start ();
	}
}
