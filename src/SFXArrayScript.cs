/*
 * Plays clips[i] on the attached AudioSource only when PlayerPrefs "audio" is 1.
 */
using UnityEngine;

public class SFXArrayScript : MonoBehaviour {

	private AudioSource audio;
	public AudioClip[] clips;
	
	void Start () {

		audio = GetComponent<AudioSource>();
	}
	
	public void PlaySFX(int i) {
		audio.clip = clips[i];
		if (PlayerPrefs.GetInt("audio") == 1) audio.Play();

	}
}
