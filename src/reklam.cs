using UnityEngine;



using UnityEngine.SocialPlatforms;



public class reklam : MonoBehaviour {
	
	


	// Use this for initialization
	void Start () {
        
        // Ads must be started before an interstitial can be shown.
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.show("default"); // display ad
		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
