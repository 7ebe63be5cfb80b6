/*
 * These tests drive the menu scenes: first-launch defaults, the store, ads, game over, purchases,
 * scene switching, the swipe menu, and unlocking heroes and levels for rings. Each test wires up
 * objects as the scenes hold them, steps frames or calls the button handlers directly, and checks
 * PlayerPrefs, label text and the loaded level. PlayerPrefs is the state that ties the screens
 * together. A hero name or level chosen in one screen decides what a later scene spawns, and
 * Host.Reset keeps the stored prefs while clearing the objects.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class Menus : Scene
{
    [Fact]
    public void FirstLaunchSetsDefaultsAndSaves()
    {
        // The Scene constructor has deleted all prefs, so this frame is a first launch. 500 rings,
        // the first hero of each side and level 0 are unlocked; other heroes and levels are stored
        // as 0.
        Make("Prefs").AddComponent<PlayerPrefsScript>();
        Frames(1);

        Assert.Equal(500, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(1, PlayerPrefs.GetInt("Romeo"));
        Assert.Equal(1, PlayerPrefs.GetInt("Juliet"));
        Assert.Equal(1, PlayerPrefs.GetInt("L0"));
        // HasKey is checked too because GetInt would also give 0 for a key never written; the
        // message names the key that failed.
        foreach (string locked in new[] { "Mercutio", "Solrivan", "Oblatec", "L1", "L7" })
            Assert.True(PlayerPrefs.HasKey(locked) && PlayerPrefs.GetInt(locked) == 0, locked);
        Assert.Equal("Romeo", PlayerPrefs.GetString("romeo_name"));
        Assert.Equal("Juliet", PlayerPrefs.GetString("juliet_name"));
        foreach (string key in new[] { "romeo_selected", "juliet_selected", "malehero_selected", "femalehero_selected", "cost2unlock", "level_selected", "score" })
            Assert.True(PlayerPrefs.HasKey(key), key);
        // The defaults must also reach PlayerPrefs.txt, where each entry is a tab-separated line
        // holding the key, the letter i and the value.
        Assert.Contains("totalrings\ti\t500", System.IO.File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void LaterLaunchKeepsRingsAndResetsScore()
    {
        // A later launch is one where keys already exist. The stored rings and unlocks must
        // survive, while score is reset to 0.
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
        // UpdateFields on the camera shows the stored ring count in this label after one frame,
        // and ShowAd is expected to refresh it after a payout.
        cam.AddComponent<UpdateFields>().ringsowned = label;
        // gameScene is the level that ShowAd(false) loads further down, so 2 is checked against
        // Application.loadedLevel.
        cam.AddComponent<GameOverScript>().gameScene = 2;
        UnityAdsScript ads = Make("Ads").AddComponent<UnityAdsScript>();
        ads.rewardQty = 50;
        PlayerPrefs.SetInt("totalrings", 10);
        Frames(1);
        Assert.Equal("10", label.text);

        // A skipped or failed video pays nothing, but it still turns sound back on: "audio"
        // returns to 1 and the music is unmuted, though both were off before the call.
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

        // A finished video with true pays rewardQty: 10 + 50 = 60 rings, stored and shown on the
        // label.
        Advertisement.result = ShowResult.Finished;
        PlayerPrefs.SetInt("audio", 0);
        ads.ShowAd(true);
        Assert.Equal(60, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal("60", label.text);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));

        // With false the finished video is the revive path: it loads gameScene 2 and pays no
        // rings, so the total stays 60, and sound is restored as on the other paths.
        PlayerPrefs.SetInt("audio", 0);
        ads.ShowAd(false);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(60, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
    }

    [Fact]
    public void VideoBeforeInitializingIsNotReady()
    {
        // No frame is stepped, so the ad script has had no frame to get ready before ShowAd is
        // called.
        GameObject manager = Manager();
        MainCamera();
        UnityAdsScript ads = Make("Ads").AddComponent<UnityAdsScript>();
        ads.rewardQty = 50;
        PlayerPrefs.SetInt("audio", 1);
        // Console output is captured to find "Ad not ready" and is restored in finally, so a
        // failing call does not leave later tests writing to the log.
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        try { ads.ShowAd(true); }
        finally { System.Console.SetOut(console); }

        Assert.Contains("Ad not ready", log.ToString());
        // When not ready, ShowAd leaves sound and rings as they were; rings were never set, so
        // they read 0.
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.False(manager.GetComponent<AudioSource>().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("totalrings"));
    }

    [Fact]
    public void GameOverKeepsTheHigherScore()
    {
        Manager();
        // A score of 30 beats the stored high score of 20 and replaces it.
        PlayerPrefs.SetInt("score", 30);
        PlayerPrefs.SetInt("highscore", 20);
        MainCamera().AddComponent<GameOverScript>();
        Frames(1);
        Assert.Equal(30, PlayerPrefs.GetInt("highscore"));

        // A fresh scene with the prefs kept. A lower score of 5 must leave the high score at 30.
        Host.Reset();
        PlayerPrefs.SetInt("score", 5);
        MainCamera().AddComponent<GameOverScript>();
        Frames(1);
        Assert.Equal(30, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void PurchaseResultIsShownAndPaid()
    {
        PurchasesScript store = Make("Store").AddComponent<PurchasesScript>();
        store.tResult = Label("Result");
        PlayerPrefs.SetInt("totalrings", 10);
        Frames(1);
        // A failed purchase only shows its message. A successful one adds the amount, 10 + 100 =
        // 110, and that total must already be saved to the file.
        store.IAPFail();
        Assert.Equal("Transaction Failed.", store.tResult.text);
        Assert.Equal(10, PlayerPrefs.GetInt("totalrings"));

        store.IAPSuccess(100);
        Assert.Equal("Transaction Completed. Thanks!", store.tResult.text);
        Assert.Contains("totalrings\ti\t110", System.IO.File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void EnterSwitchesTheScene()
    {
        // The first frame has no key held, so nothing loads.
        Make("Switcher").AddComponent<DemoSceneSwitcher>().sceneToLoad = "Menu";
        Frames(1);
        Assert.Null(Application.loadedLevelName);
        foreach (KeyCode key in new[] { KeyCode.Return, KeyCode.KeypadEnter })
        {
            // The name is cleared before each key so the second check cannot pass on the first
            // key's load. Each key is held for exactly one frame.
            Application.loadedLevelName = null;
            Input.keys.Clear();
            Input.keys.Add(key);
            Frames(1);
            Assert.Equal("Menu", Application.loadedLevelName);
        }
    }

    [Fact]
    public void SwipeMenuTapClicksOnlyTheCentredItem()
    {
        MainCamera();
        GameObject menu = Make("Menu");
        menu.AddComponent<SwipeMenu.Menu>();
        SwipeMenu.MenuItem[] items = new SwipeMenu.MenuItem[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject item = Make("Item" + i);
            item.transform.parent = menu.transform;
            // The two items sit 3 units apart on x, both children of the menu.
            item.transform.position = new Vector3(3f * i, 0f, 0f);
            items[i] = item.AddComponent<SwipeMenu.MenuItem>();
        }
        GameObject play = Make("Play");
        play.AddComponent<Collider>();
        SwipeMenu.SubMenuItem sub = play.AddComponent<SwipeMenu.SubMenuItem>();
        sub.OnClick = new Button.ButtonClickedEvent();
        int clicks = 0;
        sub.OnClick.AddListener(() => clicks++);

        // Each pass ends a touch at x with item 0 as owner, then hands the submenu to item 1 for a
        // second frame. Touches are cleared afterwards so the next pass starts clean.
        foreach (float x in new[] { 0f, 2f })
        {
            sub.OwnerMenu = items[0];
            Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, 0f) });
            Frames(1);
            sub.OwnerMenu = items[1];
            Frames(1);
            Input.touches.Clear();
        }
        // Over both taps, at x 0 and x 2, exactly one click is expected.
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void InfoBackGoesToTheStartScene()
    {
        Manager();
        InfoScript info = Make("Back").AddComponent<InfoScript>();
        Frames(1);
        // Back2Start loads level 1.
        info.Back2Start();
        Assert.Equal(1, Application.loadedLevel);
    }
}

public class Unlocking : Scene
{
    /// <summary>An Unlock button: picture, button and a child label.</summary>
    static GameObject UnlockButton()
    {
        GameObject button = Make("Unlock");
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        // The caption is a child, so GetComponentInChildren<Text> on the button finds it; unlock
        // failures are written there.
        Label("Caption").transform.parent = button.transform;
        return button;
    }

    static GameObject Picture()
    {
        GameObject picture = Make("Picture");
        picture.AddComponent<Image>();
        return picture;
    }

    [Fact]
    public void UnlockedHeroIsTheOneSpawnedNextGame()
    {
        PlayerPrefs.SetInt("totalrings", 500);
        GameObject panel = Make("Romeos");
        TextUpdater stats = panel.AddComponent<TextUpdater>();
        stats.name = Label("Name");
        stats.jump = Label("Jump");
        stats.speed = Label("Speed");
        stats.cost = Label("Cost");
        stats.picture = Picture();
        stats.unlockMe = UnlockButton();
        GameObject child = Make("Selector");
        child.transform.parent = panel.transform;
        // The selector shares the panel's cost label, picture and unlock button, so both scripts
        // act on the same UI. Its type "romeo" goes with the "romeo_name" key checked below.
        ExampleCharacterSelector selector = child.AddComponent<ExampleCharacterSelector>();
        selector.type = "romeo";
        selector.ringsleft = Label("Left");
        selector.cost = stats.cost;
        selector.picture = stats.picture;
        selector.unlockMe = stats.unlockMe;
        Text caption = stats.unlockMe.GetComponentInChildren<Text>();

        // Mercutio is locked (false) and costs 100. Jump 2.5 must show as "II" and speed 1 as
        // "III", the picture is enabled and the button reads "Unlock".
        stats.StatsUpdate("Mercutio", 2.5f, 1f, 1, false, 100);
        Assert.Equal("Mercutio", stats.name.text);
        Assert.Equal("Jump: II", stats.jump.text);
        Assert.Equal("Speed: III", stats.speed.text);
        Assert.Equal("100", stats.cost.text);
        Assert.True(stats.picture.GetComponent<Image>().enabled);
        Assert.Equal("Unlock", caption.text);

        // With 500 rings the unlock succeeds. Mercutio is stored as 1, rings drop 500 − 100 = 400
        // and are shown, Mercutio becomes the chosen romeo and the button is disabled.
        selector.UnlockItem();
        Assert.Equal(1, PlayerPrefs.GetInt("Mercutio"));
        Assert.Equal(400, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal("400", selector.ringsleft.text);
        Assert.Equal("Mercutio", PlayerPrefs.GetString("romeo_name"));
        Assert.False(stats.unlockMe.GetComponent<Button>().enabled);

        // Jump 4 and speed 2 both show as "IIII". Hamlet costs 1000, more than the 400 left, so
        // the unlock only writes "Need More Rings!" and stores nothing.
        stats.StatsUpdate("Hamlet", 4f, 2f, 2, false, 1000);
        Assert.Equal("Jump: IIII", stats.jump.text);
        Assert.Equal("Speed: IIII", stats.speed.text);
        selector.UnlockItem();
        Assert.Equal("Need More Rings!", caption.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Hamlet"));
        Assert.Equal(400, PlayerPrefs.GetInt("totalrings"));

        // The next game starts from the stored choice. With romeo_name now Mercutio, only the
        // Mercutio prefab is cloned, at x −1.5, and Juliet at y 0.2.
        Host.Reset();
        InstantiateHeroesScript heroes = Make("Heroes").AddComponent<InstantiateHeroesScript>();
        heroes.romeos = new[] { Prefab("Romeo"), Prefab("Mercutio") };
        heroes.juliettas = new[] { Prefab("Juliet") };
        Frames(1);
        Assert.Null(GameObject.Find("Romeo(Clone)"));
        Assert.Equal(-1.5f, GameObject.Find("Mercutio(Clone)").transform.position.x);
        Assert.Equal(0.2f, GameObject.Find("Juliet(Clone)").transform.position.y);
    }

    [Fact]
    public void UnlockedLevelIsTheOneTheNextGamePlays()
    {
        PlayerPrefs.SetInt("totalrings", 500);
        LevelUpdater level = Make("Levels").AddComponent<LevelUpdater>();
        level.name = Label("Name");
        level.goal = Label("Goal");
        level.reward = Label("Reward");
        level.ringsleft = Label("Left");
        level.cost = Label("Cost");
        level.picture = Picture();
        level.unlockMe = UnlockButton();
        Text caption = level.unlockMe.GetComponentInChildren<Text>();

        // Level 2 is locked and costs 50. With nothing stored for it, the goal shows 10 and the
        // reward 20.
        level.MyLevelUpdate("Balcony", 2, false, 50);
        Assert.Equal("10", level.goal.text);
        Assert.Equal("20", level.reward.text);
        Assert.Equal("50", level.cost.text);
        Assert.True(level.picture.GetComponent<Image>().enabled);
        Assert.Equal("Unlock", caption.text);

        // The unlock sets L2 to 1, takes 500 − 50 = 450 rings and empties the caption.
        level.UnlockItem();
        Assert.Equal(1, PlayerPrefs.GetInt("L2"));
        Assert.Equal(450, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal("450", level.ringsleft.text);
        Assert.Equal(string.Empty, caption.text);
        // A goal of 30 is stored for level 2 only, so the play screen below can show which level
        // stays selected.
        PlayerPrefs.SetInt("2hugs", 30);

        // Level 3 costs 1000 against 450 rings, so it stays locked and the rings are untouched.
        level.MyLevelUpdate("Tomb", 3, false, 1000);
        level.UnlockItem();
        Assert.Equal("Need More Rings!", caption.text);
        Assert.Equal(0, PlayerPrefs.GetInt("L3"));
        Assert.Equal(450, PlayerPrefs.GetInt("totalrings"));

        // The goal read in play is 30, so level 2, not the refused level 3, is the selected level.
        GoalRewardScript goals = Goals();
        Frames(1);
        Assert.Equal("30", goals.nextGoal.text);

        // Updating to an unlocked level (true) selects it: level_selected becomes 0.
        level.MyLevelUpdate("Square", 0, true, 0);
        Assert.Equal(0, PlayerPrefs.GetInt("level_selected"));
    }
}
