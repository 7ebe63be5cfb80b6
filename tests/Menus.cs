using UnityEngine;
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
