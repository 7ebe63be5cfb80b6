using UnityEngine;

//turns the game's sound off and on, e.g. while a video ad shows
public class AudioToggleHandler : MonoBehaviour {

    private GameObject manager;

    // Use this for initialization
    void Start () {
        manager = GameObject.Find("GameManager");
    }

    /// <summary>
    /// "audio" 0 silences SFXArrayScript and GoalRewardScript; the music is muted.
    /// </summary>
    public void AudioOff()
    {
        PlayerPrefs.SetInt("audio", 0);
        manager.GetComponent<AudioSource>().mute = true;
    }

    public void AudioOn()
    {
        PlayerPrefs.SetInt("audio", 1);
        manager.GetComponent<AudioSource>().mute = false;
    }
}
