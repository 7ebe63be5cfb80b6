using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class Menus : Scene
{
    [Fact]
    public void FirstLaunchSetsDefaultsAndSaves()
    {
        Make("Prefs").AddComponent<PlayerPrefsScript>();
        Frames(1);

        Assert.Equal(500, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(1, PlayerPrefs.GetInt("Romeo"));
        Assert.Equal(1, PlayerPrefs.GetInt("Juliet"));
        Assert.Equal(1, PlayerPrefs.GetInt("L0"));
        foreach (string locked in new[] { "Mercutio", "Solrivan", "Oblatec", "L1", "L7" })
            Assert.True(PlayerPrefs.HasKey(locked) && PlayerPrefs.GetInt(locked) == 0, locked);
        Assert.Equal("Romeo", PlayerPrefs.GetString("romeo_name"));
        Assert.Equal("Juliet", PlayerPrefs.GetString("juliet_name"));
        foreach (string key in new[] { "romeo_selected", "juliet_selected", "malehero_selected", "femalehero_selected", "cost2unlock", "level_selected", "score" })
            Assert.True(PlayerPrefs.HasKey(key), key);
        Assert.Contains("totalrings\ti\t500", System.IO.File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void LaterLaunchKeepsRingsAndResetsScore()
    {
        PlayerPrefs.SetInt("totalrings", 120);
        PlayerPrefs.SetInt("Mercutio", 1);
        PlayerPrefs.SetInt("score", 9);
        Make("Prefs").AddComponent<PlayerPrefsScript>();
        Frames(1);

        Assert.Equal(120, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mercutio"));
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
    }
}

public class Store : Scene
{
    [Fact]
    public void RewardedVideoPaysRingsOrRevives()
    {
        GameObject manager = Manager();
        GameObject cam = MainCamera();
        Text label = Make("Rings").AddComponent<Text>();
        cam.AddComponent<UpdateFields>().ringsowned = label;
        cam.AddComponent<GameOverScript>().gameScene = 2;
        UnityAdsScript ads = Make("Ads").AddComponent<UnityAdsScript>();
        ads.rewardQty = 50;
        PlayerPrefs.SetInt("totalrings", 10);
        Frames(1);

        foreach (ShowResult nothing in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = nothing;
            manager.GetComponent<AudioSource>().mute = true;
            PlayerPrefs.SetInt("audio", 0);
            ads.ShowAd(true);
            Assert.Equal(10, PlayerPrefs.GetInt("totalrings"));
            Assert.Equal(1, PlayerPrefs.GetInt("audio"));
            Assert.False(manager.GetComponent<AudioSource>().mute);
        }

        Advertisement.result = ShowResult.Finished;
        PlayerPrefs.SetInt("audio", 0);
        ads.ShowAd(true);
        Assert.Equal(60, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal("60", label.text);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));

        PlayerPrefs.SetInt("audio", 0);
        ads.ShowAd(false);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(60, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
    }

    [Fact]
    public void VideoBeforeInitializingIsNotReady()
    {
        GameObject manager = Manager();
        MainCamera();
        UnityAdsScript ads = Make("Ads").AddComponent<UnityAdsScript>();
        ads.rewardQty = 50;
        PlayerPrefs.SetInt("audio", 1);
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        try { ads.ShowAd(true); }
        finally { System.Console.SetOut(console); }

        Assert.Contains("Ad not ready", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.False(manager.GetComponent<AudioSource>().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("totalrings"));
    }

    [Fact]
    public void GameOverKeepsTheHigherScore()
    {
        Manager();
        PlayerPrefs.SetInt("score", 30);
        PlayerPrefs.SetInt("highscore", 20);
        MainCamera().AddComponent<GameOverScript>();
        Frames(1);
        Assert.Equal(30, PlayerPrefs.GetInt("highscore"));

        Host.Reset();
        PlayerPrefs.SetInt("score", 5);
        MainCamera().AddComponent<GameOverScript>();
        Frames(1);
        Assert.Equal(30, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void InfoBackGoesToTheStartScene()
    {
        Manager();
        InfoScript info = Make("Back").AddComponent<InfoScript>();
        Frames(1);
        info.Back2Start();
        Assert.Equal(1, Application.loadedLevel);
    }
}
