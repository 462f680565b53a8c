// Stand-in for the ad SDK's sample script: ads are not rebuilt, no ad is shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Debug.Log("Interstitial requested: no ad is shown (ads are not rebuilt here)");
	}
}
