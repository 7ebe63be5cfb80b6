/*
 * Asks the GameManager object's MusicManager to play this scene's track at start.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    public int track;
    private GameObject manager;
	// Use this for initialization
	void Start () {
	    manager = GameObject.Find("GameManager");
        manager.GetComponent<MusicManager>().PlayTrack(track);
	}
}
