/*
 * Plays a looping track by index unless it is already the current one or the source is muted.
 * Current starts at -1, so any first request plays.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public AudioClip[] tracks;

    private int current;

    private AudioSource music;

    // Use this for initialization
    void Start () {
	     current = -1;
         music = GetComponent<AudioSource>();
    }

    public void PlayTrack(int i)
    {
        if(current!=i && !music.mute){ 
        current = i;
        music.Stop();
        music.clip = tracks[i];
        music.loop = true;
        music.Play();
        }
    }
}
