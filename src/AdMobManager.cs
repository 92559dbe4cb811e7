/*
 * Loads an interstitial ad for the locally owned object on start, and on GameOver shows it if
 * loaded and loads another; Globals.noAds turns both off.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdMobManager : Photon.MonoBehaviour
{
private InterstitialAd interstitial;
string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
void Start(){
if(photonView.isMine)
{
RequestInterstitial();
}
}

public void RequestInterstitial()
{
if(photonView.isMine)
{
if(!Globals.noAds)
{
interstitial = new InterstitialAd(adUnitId);
AdRequest request = new AdRequest.Builder().Build();
interstitial.LoadAd(request);
}
}
}

public void GameOver()
{
if(photonView.isMine)
{
if(!Globals.noAds)
{
if(interstitial.IsLoaded()){
interstitial.Show();
}
RequestInterstitial();
}
}
}

}
