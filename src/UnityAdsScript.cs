/*
 * Initializes Unity Ads with the Android game id when ads are supported, then shows rewarded
 * videos on request. ShowAd records the reward mode, mutes audio through the main camera and shows
 * the ad. HandleShowResult restores audio and, for a finished video, either adds rings or revives
 * the player.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsScript : MonoBehaviour {

	[SerializeField]
	public bool enableTestMode;

	public int rewardQty;

	[SerializeField] 
	private string androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField]
	private string iosGameId = "YOUR_IOS_GAME_ID";
	private string zoneId;
	private bool rewardMode;

	private string gameId;

	// Use this for initialization
	void Start () {
		gameId = androidGameId;
		//Initializing Unity Ads
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId, enableTestMode);
		}
	}

	public void ShowAd(bool mode) {
		string azone = "rewardedVideo";
		// Stored because the result callback runs later and does not receive this argument.
		rewardMode = mode;
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		if (Advertisement.IsReady (azone)) {
			Camera.main.GetComponent<AudioToggleHandler> ().AudioOff ();
			Advertisement.Show (azone, options);
		} else {
			Debug.Log ("Ad not ready");
		}

	}
	void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			{
				Debug.Log ("Video completed. User rewarded ");
				if (rewardMode) {
					// For example, 40 saved rings plus a rewardQty of 10 stores 50; a missing key
					// reads as 0.
					int oldRings = PlayerPrefs.GetInt ("totalrings");
					int newRings = oldRings + rewardQty;
					PlayerPrefs.SetInt ("totalrings", newRings);
					Camera.main.GetComponent<UpdateFields> ().UpdateTextRings ();
					Camera.main.GetComponent<AudioToggleHandler> ().AudioOn ();
				} 
				else {
					Camera.main.GetComponent<AudioToggleHandler> ().AudioOn ();
					Camera.main.GetComponent<GameOverScript> ().Revive ();
				}
				break;
			}
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			Camera.main.GetComponent<AudioToggleHandler> ().AudioOn ();
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			Camera.main.GetComponent<AudioToggleHandler> ().AudioOn ();
			break;
		}
	}
}
