/*
 * Sends the player back to scene 1 through the GameManager object, which Start looks up by name.
 */
using UnityEngine;

public class InfoScript : MonoBehaviour {

    GameObject manager;

	// Use this for initialization
	void Start () {
        manager = GameObject.Find("GameManager");

    }

    public void Back2Start()
    {
        manager.GetComponent<GameManager>().LoadSceneByIndex(1);
    }
}
