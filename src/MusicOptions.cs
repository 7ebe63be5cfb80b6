using UnityEngine;
using UnityEngine.UI;

//MusicOptions class, can be used throughout the game. For example, main menu and pause menu. 
//The purpose of this class is to allow the player to set audio and control preferences. Game
//manager keeps track of options and the preferences are saved between sessions.
public class MusicOptions : MonoBehaviour {

    public Toggle checkbox;
    private bool musicOn;
    private GameObject manager;
    public Toggle joystick, accel;
    private bool controls;
    public Slider volumeSlider;

    // Use this for initialization
    void Start()
    {
        // Expects an object named exactly "GameManager" carrying an AudioSource; otherwise the
        // GetComponent calls below throw.
        manager = GameObject.Find("GameManager");

        //get the volume
        volumeSlider.value = manager.GetComponent<AudioSource>().volume;
        //volume slider change handler
        volumeSlider.onValueChanged.AddListener((value) =>
        {
            VolumeChange();
        });

        // musicOn mirrors mute and drives AudioToggle, so it must be set before the listener is
        // attached.
        musicOn = !manager.GetComponent<AudioSource>().mute;
        checkbox.isOn = !manager.GetComponent<AudioSource>().mute;
        volumeSlider.enabled = musicOn;
        // Listeners are added after the initial isOn values are set so loading the saved state
        // does not fire the toggle handlers.
        checkbox.onValueChanged.AddListener((value) =>
        {
            AudioToggle();
        });
        int preference = PlayerPrefs.GetInt("controls");
        // Controls preference is 0 for joystick and anything else for accelerometer; a missing key
        // reads 0, so joystick is the default.
        if (preference == 0)
        {
            joystick.isOn = true;
            accel.isOn = false;
        }
        else
        {
            joystick.isOn = false;
            accel.isOn = true;
        }
        joystick.onValueChanged.AddListener((value) =>
        {
            JoystickToggle();
        });

        accel.onValueChanged.AddListener((value) =>
        {
            AccelToggle();
        });
    }

    //method called when the volume value changes
    public void VolumeChange()
    {
        manager.GetComponent<AudioSource>().volume = volumeSlider.value;
    }

    //method called when the music checkbox is changes
    public void AudioToggle()
    {
        if (musicOn)
        {
            musicOn = false;
            manager.GetComponent<AudioSource>().mute = true;
            volumeSlider.enabled = false;
        }
        else
        {
            musicOn = true;
            manager.GetComponent<AudioSource>().mute = false;
            volumeSlider.enabled = true;
        }
    }

    //joystick control changed
    private void JoystickToggle()
    {
        // The two toggles are kept mutually exclusive; setting the other toggle fires its own
        // handler, which writes the same preference value again.
        if (joystick.isOn)
        {
            accel.isOn = false;
            PlayerPrefs.SetInt("controls", 0);
        }
        else
        {
            accel.isOn = true;
            PlayerPrefs.SetInt("controls", 1);
        }
    }

    //accelerometer control changed
    private void AccelToggle()
    {
        if (accel.isOn)
        {
            joystick.isOn = false;
            PlayerPrefs.SetInt("controls", 1);
        }
        else
        {
            joystick.isOn = true;
            PlayerPrefs.SetInt("controls", 0);
        }
    }
}
