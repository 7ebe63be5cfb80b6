using UnityEngine;

//game over screen: keeps the high score and lets a revived player return to play
public class GameOverScript : MonoBehaviour {

    public int gameScene;
    private GameObject manager;

    // Use this for initialization
    void Start () {
        manager = GameObject.Find("GameManager");

        // A score above the high score becomes the new high score, which ScoreScript shows.
        int score = PlayerPrefs.GetInt("score");
        if (score > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", score);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Called when a revive video was watched to the end.
    /// </summary>
    public void Revive()
    {
        manager.GetComponent<GameManager>().LoadSceneByIndex(gameScene);
    }
}
