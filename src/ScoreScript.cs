/*
 * Shows score, high score and ring total from PlayerPrefs. Outside challenge mode it zeroes
 * "score" at start and rereads it every frame, so writes from elsewhere appear; CoinUpdate
 * refreshes the ring count on demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {

	public Text tScore;
	public Text tHiscore;
	private int hiscore;
	public Text tCoins;
	private int score;
	private int coins;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt("challenge") == 0) {
			PlayerPrefs.SetInt("score", 0);
			hiscore = PlayerPrefs.GetInt("highscore");
			tHiscore.text = hiscore.ToString();
		}
		CoinUpdate ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (PlayerPrefs.GetInt("challenge") == 0) {
			score = PlayerPrefs.GetInt("score");
			tScore.text = score.ToString();
		}
	}

	public void CoinUpdate() {
		coins = PlayerPrefs.GetInt ("totalrings");
		tCoins.text = coins.ToString();
	}

}
