// Stand-in for Google's interstitial script (Google Mobile Ads): there is no ad network here, so
// ShowInterstitial prints instead of showing an ad.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial() { print("Google Mobile Ads: interstitial shown"); }
}
