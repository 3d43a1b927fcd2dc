// Stand-in for the ad and analytics services, which are not rebuilt: it only logs each call.
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public void ShowInterstitial () => Debug.Log("Ad: interstitial");
	public void LogEvent (string eventName) => Debug.Log("Event: " + eventName);
}
