using UnityEngine;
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

        toggle.AudioOff();
        effects.PlaySFX(1);
        Assert.Equal(0, PlayerPrefs.GetInt("audio"));
        Assert.True(manager.GetComponent<AudioSource>().mute);
        Assert.Same(effects.clips[1], source.clip);
        Assert.False(source.isPlaying);

        toggle.AudioOn();
        effects.PlaySFX(0);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.False(manager.GetComponent<AudioSource>().mute);
        Assert.True(source.isPlaying);
    }
}
