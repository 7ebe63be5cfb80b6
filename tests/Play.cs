/*
 * These tests cover the play scene: the glaive and sword hazards, the two heroes' movement and
 * jumps, the touch buttons, Mover, goal rewards and the score panel. Collisions are sent by name
 * with SendMessage, using Contact colliders tagged as the scripts expect. Movement is checked
 * after whole frames, against exact per-frame numbers. Hits and hugs change Time.timeScale,
 * PlayerPrefs and Animator flags, and the tests read those values straight after each message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Play : Scene
{
    [Fact]
    public void GlaiveThatHitAHeroEndsTheGameAtTheBoundary()
    {
        Manager();
        Effects();
        // Hero adds the body, animator, HitScript, collider and a child "Sprite" with its own
        // animator, all of which the hit reaction needs.
        GameObject romeo = Hero(Make("Romeo", "Romeo"));
        GameObject glaive = Prefab("Glaive");
        glaive.AddComponent<Rigidbody2D>();
        glaive.AddComponent<GlaiveScript>().bloodshot = Prefab("Blood");
        // The glaive is made ready as an inactive prefab, with bloodshot set, and then cloned, so
        // the copy starts with its fields in place.
        glaive = (GameObject)Object.Instantiate(glaive);
        Frames(1);

        // Hitting a hero slows time to 0.2, spawns blood and sets "hit" on both the hero's and its
        // Sprite's animators.
        glaive.SendMessage("OnTriggerEnter2D", romeo.GetComponent<Collider2D>());
        Assert.Equal(0.2f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.True(romeo.GetComponent<Animator>().GetBool("hit"));
        Assert.True(GameObject.Find("Sprite").GetComponent<Animator>().GetBool("hit"));

        // Once the glaive has hit a hero, a bubble no longer removes it.
        glaive.SendMessage("OnTriggerEnter2D", Contact("Bubble"));
        Assert.True(glaive.activeSelf);
        // Reaching the boundary after a hit ends the game: time returns to 1 and level 5 loads.
        glaive.SendMessage("OnTriggerEnter2D", Contact("Boundary"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void GlaiveLaunchesSpinsAndLeaves()
    {
        Manager();
        SFXArrayScript effects = Effects();
        GameObject glaive = Make("Glaive");
        Rigidbody2D body = glaive.AddComponent<Rigidbody2D>();
        // Placement happens on AddComponent, before any frame. The glaive sits at x ±2 and its
        // velocity points toward the centre, since velocity.x times x is negative, at a speed
        // between 1 and 3.
        glaive.AddComponent<GlaiveScript>();
        Assert.Equal(2f, System.Math.Abs(glaive.transform.position.x));
        Assert.True(body.velocity.x * glaive.transform.position.x < 0f);
        Assert.InRange(System.Math.Abs(body.velocity.x), 1f, 3f);
        Frames(1);
        // One frame of spin turns it to 2 degrees about z.
        Assert.Equal(2f, glaive.transform.eulerAngles.z, 3);

        // A glaive that hit no one is only deactivated at the boundary; no level loads.
        glaive.SendMessage("OnTriggerEnter2D", Contact("Boundary"));
        Assert.False(glaive.activeSelf);
        Assert.Equal(0, Application.loadedLevel);

        glaive.SetActive(true);
        Collider2D bubble = Contact("Bubble");
        // A bubble removes both the glaive and the bubble, and the sound for clip 6 is set.
        glaive.SendMessage("OnTriggerEnter2D", bubble);
        Assert.False(glaive.activeSelf);
        // This relies on the conversion from Object to bool, which is false once the object is
        // destroyed.
        Assert.False(bubble.gameObject);
        Assert.Same(effects.clips[6], effects.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void SwordFallsAndMeetsAlertBubbleAndBoundary()
    {
        SFXArrayScript effects = Effects();
        GameObject sword = Make("Sword");
        sword.AddComponent<SwordScriptScript>();
        // One frame of falling puts the sword between y −0.05 and −0.04.
        Frames(1);
        Assert.InRange(sword.transform.position.y, -0.05f, -0.04f);

        Collider2D alert = Contact("Alert");
        // An alert is switched off by the sword, which keeps falling.
        sword.SendMessage("OnTriggerEnter2D", alert);
        Assert.False(alert.gameObject.activeSelf);
        Assert.True(sword.activeSelf);

        Collider2D bubble = Contact("Bubble");
        sword.SendMessage("OnTriggerEnter2D", bubble);
        Assert.False(sword.activeSelf);
        Assert.False(bubble.gameObject);
        Assert.Same(effects.clips[6], effects.GetComponent<AudioSource>().clip);

        sword.SetActive(true);
        sword.SendMessage("OnTriggerEnter2D", Contact("Boundary"));
        Assert.False(sword.activeSelf);
    }

    [Fact]
    public void JulietDriftsJumpsWrapsAndClamps()
    {
        GameObject juliet = Hero(Make("Juliet", "Juliet"));
        JulietScript script = juliet.AddComponent<JulietScript>();
        Animator child = GameObject.Find("Sprite").GetComponent<Animator>();
        juliet.transform.position = new Vector2(1f, 0f);
        Frames(1);
        // Juliet drifts 0.016 left per frame: 1 − 0.016 = 0.984. Romeo drifts the same amount
        // right.
        Assert.Equal(0.984f, juliet.transform.position.x, 4);

        // A jump lifts her above y 0.05 within a frame and sets "jjump" on the child Sprite
        // animator, which JumpStop clears.
        script.JulietJump();
        Frames(1);
        Assert.True(juliet.transform.position.y > 0.05f);
        Assert.True(child.GetBool("jjump"));
        script.JumpStop();
        Frames(1);
        Assert.False(child.GetBool("jjump"));

        // Leaving the left edge at −1.8 moves her to 1.8, and y −1 becomes 1.25.
        juliet.transform.position = new Vector2(-1.8f, -1f);
        Frames(1);
        Assert.Equal(1.8f, juliet.transform.position.x, 4);
        Assert.Equal(1.25f, juliet.transform.position.y, 4);
        // x 2 is brought back to 1.8.
        juliet.transform.position = new Vector2(2f, 0f);
        Frames(1);
        Assert.Equal(1.8f, juliet.transform.position.x, 4);
    }

    [Fact]
    public void TouchButtonsJumpHeroesThatSpawnedAfterThem()
    {
        // The buttons get their frame before the labels, camera and heroes exist, so pressing them
        // must still reach heroes spawned later.
        TouchButtonsScript buttons = Make("Buttons").AddComponent<TouchButtonsScript>();
        Frames(1);
        Label("Hugs", "Hugs");
        Label("Rings", "Rings");
        MainCamera();
        GameObject romeo = Hero(Make("Romeo", "Romeo"));
        romeo.AddComponent<RomeoScript>();
        GameObject juliet = Hero(Make("Juliet", "Juliet"));
        juliet.AddComponent<JulietScript>();
        Frames(1);

        buttons.RJump();
        buttons.JJump();
        Frames(1);
        Assert.True(romeo.GetComponent<Animator>().GetBool("rjump"));
        Assert.True(juliet.GetComponent<Animator>().GetBool("jjump"));
        buttons.StopRJump();
        buttons.StopJJump();
        Frames(1);
        Assert.False(romeo.GetComponent<Animator>().GetBool("rjump"));
        Assert.False(juliet.GetComponent<Animator>().GetBool("jjump"));
    }

    [Fact]
    public void MoverFollowsTheAxes()
    {
        GameObject mover = Make("Mover");
        Animator animator = mover.AddComponent<Animator>();
        mover.AddComponent<Mover>();
        Input.axes["Horizontal"] = 1f;
        Input.axes["Vertical"] = -0.5f;
        // Axes 1 and −0.5 move 0.02 and −0.01 in one frame, 0.02 per axis unit. The animator gets
        // the raw axis values.
        Frames(1);
        Assert.Equal(0.02f, mover.transform.position.x, 4);
        Assert.Equal(-0.01f, mover.transform.position.y, 4);
        Assert.Equal(1f, animator.GetFloat("Horizontal Speed"));
        Assert.Equal(-0.5f, animator.GetFloat("Vertical Speed"));
    }

    [Fact]
    public void RomeoMovesJumpsWrapsAndHugs()
    {
        Text hugs = Label("Hugs", "Hugs");
        Label("Rings", "Rings");
        Goals();
        // Level 0's goal is 1 hug paying 5 rings, so the first hug reaches it.
        PlayerPrefs.SetInt("0hugs", 1);
        PlayerPrefs.SetInt("0reward", 5);
        GameObject romeo = Hero(Make("Romeo", "Romeo"));
        RomeoScript script = romeo.AddComponent<RomeoScript>();
        script.heartsPrefab = Prefab("Hearts");
        Frames(1);
        Assert.Equal(0.016f, romeo.transform.position.x, 4);

        script.RomeoJump();
        Frames(2);
        Assert.True(romeo.transform.position.y > 0.1f);
        Assert.True(romeo.GetComponent<Animator>().GetBool("rjump"));
        script.JumpStop();
        Frames(1);
        Assert.False(romeo.GetComponent<Animator>().GetBool("rjump"));

        romeo.transform.position = new Vector2(1.8f, -1f);
        Frames(1);
        Assert.Equal(-1.8f, romeo.transform.position.x, 4);
        Assert.Equal(1.25f, romeo.transform.position.y, 4);

        GameObject juliet = Make("Juliet", "Juliet");
        // A hug with Juliet spawns hearts, shows 1 hug, stores score 1, pays 0 + 5 rings and slows
        // time to 0.3.
        romeo.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = juliet });
        Assert.NotNull(GameObject.Find("Hearts(Clone)"));
        Assert.Equal("1", hugs.text);
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Assert.Equal(5, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(0.3f, Time.timeScale);
        // Juliet stays at x 0 through 80 frames, then is at −0.12 after 10 more.
        Frames(80);
        Assert.Equal(0f, juliet.transform.position.x);
        Frames(10);
        Assert.Equal(-0.12f, juliet.transform.position.x, 4);

        // Leaving the collision puts time back to 1.
        romeo.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = juliet });
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GoalPaysRewardAndDoubles()
    {
        PlayerPrefs.SetInt("level_selected", 3);
        PlayerPrefs.SetInt("3hugs", 10);
        PlayerPrefs.SetInt("3reward", 20);
        PlayerPrefs.SetInt("totalrings", 100);
        PlayerPrefs.SetInt("audio", 1);
        GoalRewardScript goals = Goals();
        Frames(1);
        Assert.Equal("10", goals.nextGoal.text);
        Assert.Equal("20", goals.nextReward.text);

        // 9 hugs are short of the goal of 10, so nothing is paid and no sound plays.
        goals.AwardAndUpdate(9);
        Assert.Equal(100, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal(10, PlayerPrefs.GetInt("3hugs"));
        Assert.False(goals.GetComponent<AudioSource>().isPlaying);

        // Reaching 10 pays 100 + 20 = 120 and doubles the goal to 20 and the reward to 40. The
        // sound plays because "audio" is 1.
        goals.AwardAndUpdate(10);
        Assert.Equal(120, PlayerPrefs.GetInt("totalrings"));
        Assert.Equal("120", goals.ringsOwned.text);
        Assert.Equal(20, PlayerPrefs.GetInt("3hugs"));
        Assert.Equal(40, PlayerPrefs.GetInt("3reward"));
        Assert.Equal("20", goals.nextGoal.text);
        Assert.Equal("40", goals.nextReward.text);
        Assert.True(goals.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ScorePanelShowsScoreHighScoreAndRings()
    {
        PlayerPrefs.SetInt("score", 7);
        PlayerPrefs.SetInt("highscore", 12);
        PlayerPrefs.SetInt("totalrings", 300);
        ScoreScript panel = Make("Score").AddComponent<ScoreScript>();
        panel.tScore = Label("Score");
        panel.tHiscore = Label("High");
        panel.tCoins = Label("Coins");
        Frames(1);
        // The score label shows 0 although 7 was stored, while the high score and rings show their
        // stored values.
        Assert.Equal("0", panel.tScore.text);
        Assert.Equal("12", panel.tHiscore.text);
        Assert.Equal("300", panel.tCoins.text);

        // A later frame shows the newly stored 3, so the panel keeps reading score.
        PlayerPrefs.SetInt("score", 3);
        Frames(1);
        Assert.Equal("3", panel.tScore.text);
    }
}
