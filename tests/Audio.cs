/*
 * These tests cover sound: the camera's AudioToggleHandler, the SFX player, the music manager fed
 * by MusicPlayer objects, and the MusicOptions panel. Each test builds objects with the Scene
 * helpers and steps one frame before acting. Then it checks the PlayerPrefs keys "audio" and
 * "controls" together with the AudioSource mute, volume, clip and play state. The sound switch
 * also reaches the GameManager's music source, so one call is expected to change both effects and
 * music.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Audio : Scene
{
    [Fact]
    public void SoundSwitchSilencesEffectsAndMusic()
    {
        GameObject manager = Manager();
        AudioToggleHandler toggle = MainCamera().GetComponent<AudioToggleHandler>();
        GameObject sfx = Make("SFX", "SFX");
        AudioSource source = sfx.AddComponent<AudioSource>();
        SFXArrayScript effects = sfx.AddComponent<SFXArrayScript>();
        effects.clips = new[] { new AudioClip(), new AudioClip() };
        Frames(1);

        // AudioOff is expected to store 0 under "audio" and mute the manager's music source. The
        // effect still gets clip 1 assigned but must not start playing.
        toggle.AudioOff();
        effects.PlaySFX(1);
        Assert.Equal(0, PlayerPrefs.GetInt("audio"));
        Assert.True(manager.GetComponent<AudioSource>().mute);
        Assert.Same(effects.clips[1], source.clip);
        Assert.False(source.isPlaying);

        // AudioOn reverses the switch: "audio" becomes 1, the music is unmuted and PlaySFX(0)
        // starts the source.
        toggle.AudioOn();
        effects.PlaySFX(0);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.False(manager.GetComponent<AudioSource>().mute);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void MusicPlaysTheTrackOnceAndNotWhileMuted()
    {
        AudioSource music = Manager().GetComponent<AudioSource>();
        AudioClip[] tracks = { new AudioClip(), new AudioClip() };
        music.GetComponent<MusicManager>().tracks = tracks;
        Make("Player").AddComponent<MusicPlayer>().track = 1;
        Frames(1);
        Assert.Same(tracks[1], music.clip);
        Assert.True(music.loop && music.isPlaying);

        // Asking again for the track already loaded must leave the source alone, so loop stays
        // false as set here instead of being reset.
        music.loop = false;
        Make("Again").AddComponent<MusicPlayer>().track = 1;
        Frames(1);
        Assert.False(music.loop);

        // While the music source is muted, a request for track 0 is ignored and track 1 stays
        // loaded.
        music.mute = true;
        Make("Muted").AddComponent<MusicPlayer>().track = 0;
        Frames(1);
        Assert.Same(tracks[1], music.clip);
    }

    [Fact]
    public void OptionsSetVolumeMuteAndExclusiveControls()
    {
        AudioSource music = Manager().GetComponent<AudioSource>();
        // These preset values are what the options panel must read on its first frame. Volume 0.5
        // shows on the slider, and controls 1 means the accelerometer toggle is on and the
        // joystick toggle is off.
        music.volume = 0.5f;
        PlayerPrefs.SetInt("controls", 1);
        MusicOptions options = Make("Options").AddComponent<MusicOptions>();
        options.checkbox = Make("Music").AddComponent<Toggle>();
        options.joystick = Make("Joystick").AddComponent<Toggle>();
        options.accel = Make("Accelerometer").AddComponent<Toggle>();
        options.volumeSlider = Make("Volume").AddComponent<Slider>();
        Frames(1);
        Assert.Equal(0.5f, options.volumeSlider.value);
        Assert.True(options.checkbox.isOn && options.accel.isOn && !options.joystick.isOn);

        // The stub raises onValueChanged on every change, so these assignments run the panel's
        // handlers at once, without a frame step.
        options.volumeSlider.value = 0.2f;
        Assert.Equal(0.2f, music.volume);
        // Unticking the music box mutes the music and disables the volume slider; ticking it again
        // undoes both.
        options.checkbox.isOn = false;
        Assert.True(music.mute);
        Assert.False(options.volumeSlider.enabled);
        options.checkbox.isOn = true;
        Assert.False(music.mute);
        Assert.True(options.volumeSlider.enabled);

        // The joystick and accelerometer toggles are kept exclusive. Turning one on turns the
        // other off, and turning one off turns the other on. "controls" follows: 0 for joystick, 1
        // for accelerometer.
        options.joystick.isOn = true;
        Assert.False(options.accel.isOn);
        Assert.Equal(0, PlayerPrefs.GetInt("controls"));
        options.joystick.isOn = false;
        Assert.True(options.accel.isOn);
        Assert.Equal(1, PlayerPrefs.GetInt("controls"));
        options.accel.isOn = false;
        Assert.True(options.joystick.isOn);
        Assert.Equal(0, PlayerPrefs.GetInt("controls"));
    }
}
