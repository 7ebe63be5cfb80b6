// The start: does the engine's part for the play scene. It builds the scene's objects from the real
// scripts (plain objects, no art), steps frames, presses Romeo's jump button and delivers the
// contacts the physics engine would, and prints what the game did.
using System;
using System.Collections.Generic;
using EZObjectPools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main builds the scene once and then drives it only through Step, so the shared fields below
/// carry across the whole run.
/// </summary>
static class Program
{
    /// <summary>
    /// Holds the copies now active that were already printed; a copy that goes inactive is removed,
    /// so a pooled copy brought out again later prints a second time.
    /// </summary>
    static readonly HashSet<GameObject> seen = new HashSet<GameObject>();
    /// <summary>
    /// Counts the Step calls; it is printed on each line and caps the waiting loops in Main at 1000
    /// and 5000 frames.
    /// </summary>
    static int frame;

    /// <summary>
    /// With prefab true the object starts inactive, so AddComponent does not wake its components
    /// and Host.Step never runs them; only copies made from it, which come out active, take part in
    /// play.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool prefab = false)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.SetActive(!prefab);
        return g;
    }

    static Text Label(string name, string tag = "Untagged")
    {
        return Make(name, tag).AddComponent<Text>();
    }

    /// <summary>
    /// The tag equals the name, so FindGameObjectWithTag("Romeo") finds the first active object
    /// with that tag, and that cannot be this inactive template. HitScript is added before T, so
    /// GetComponent&lt;MonoBehaviour&gt; would return the HitScript.
    /// </summary>
    static GameObject Hero<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject hero = Make(name, name, true);
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<HitScript>();
        hero.AddComponent<Collider2D>();
        hero.AddComponent<T>();
        return hero;
    }

    /// <summary>
    /// The pool object is active, but its Start runs only in the first Step, so Template and
    /// PoolSize are already set when Start fills the pool.
    /// </summary>
    static EZObjectPool Pool(string name, GameObject template, int size)
    {
        EZObjectPool pool = Make(name + " pool").AddComponent<EZObjectPool>();
        pool.Template = template;
        pool.PoolSize = size;
        return pool;
    }

    /// <summary>One frame, then a line for each copy that came into play.</summary>
    static void Step()
    {
        // Host.Step runs every Start that is still due, then FixedUpdate, Update and the
        // coroutines, and then advances the game time.
        Host.Step();
        frame++;
        foreach (GameObject g in Host.objects)
        {
            // Only objects made by Instantiate carry the "(Clone)" suffix. Pool copies are
            // switched off again inside the pool's Start, so they print only once TryGetNextObject
            // brings them out.
            if (!g.name.EndsWith("(Clone)") || !g.activeInHierarchy) seen.Remove(g);
            else if (seen.Add(g)) Console.WriteLine("frame " + frame + ": " + g.name + " at " + g.transform.position);
        }
    }

    /// <summary>
    /// Z is ignored and both gaps must be under 0.3; for example, (1, 0) and (1.25, 0.1) touch, but
    /// (1, 0) and (1.3, 0) do not.
    /// </summary>
    static bool Touching(GameObject a, GameObject b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) < 0.3f && Math.Abs(p.y - q.y) < 0.3f;
    }

    static void Main()
    {
        // A fixed seed gives the same Random.Range sequence on each run, so the printed frames
        // repeat as long as the calls come in the same order.
        UnityEngine.Random.InitState(3);

        // Host.Step walks objects in the order they were made, so the objects made here get their
        // Start and Update before the ones made later in each frame.
        Make("Prefs").AddComponent<PlayerPrefsScript>();
        GameObject manager = Make("GameManager");
        AudioSource music = manager.AddComponent<AudioSource>();
        manager.AddComponent<MusicManager>().tracks = new[] { new AudioClip { name = "theme" } };
        manager.AddComponent<GameManager>();
        Make("Music").AddComponent<MusicPlayer>();

        // The "MainCamera" tag is what Camera.main looks for.
        GameObject cam = Make("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        GoalRewardScript goals = cam.AddComponent<GoalRewardScript>();
        goals.nextGoal = Label("Goal");
        goals.nextReward = Label("Reward");
        goals.ringsOwned = Label("Rings owned");
        cam.AddComponent<AudioToggleHandler>();

        Text hugs = Label("Hugs", "Hugs");
        Text rings = Label("Rings", "Rings");
        ScoreScript score = Make("Score").AddComponent<ScoreScript>();
        score.tScore = Label("Score");
        score.tHiscore = Label("High score");
        score.tCoins = rings;

        GameObject sfx = Make("SFX", "SFX");
        sfx.AddComponent<AudioSource>();
        sfx.AddComponent<SFXArrayScript>().clips = new AudioClip[7];

        // The hearts object is stored in a public field, which Instantiate copies, so each Romeo
        // copy refers to the same inactive hearts object.
        GameObject romeoPrefab = Hero<RomeoScript>("Romeo");
        romeoPrefab.GetComponent<RomeoScript>().heartsPrefab = Make("Hearts", "Untagged", true);
        InstantiateHeroesScript heroes = Make("Heroes").AddComponent<InstantiateHeroesScript>();
        heroes.romeos = new[] { romeoPrefab };
        heroes.juliettas = new[] { Hero<JulietScript>("Juliet") };
        TouchButtonsScript buttons = Make("Touch buttons").AddComponent<TouchButtonsScript>();

        GameObject glaive = Make("Glaive", "Untagged", true);
        glaive.AddComponent<Rigidbody2D>();
        glaive.AddComponent<GlaiveScript>().bloodshot = Make("Bloodshot", "Untagged", true);
        GameObject sword = Make("Sword", "Untagged", true);
        sword.AddComponent<SwordScriptScript>();
        ObjectPoolerScript pooler = Make("Hazards").AddComponent<ObjectPoolerScript>();
        // The three hazard pools share the one inactive glaive template, and each makes its own
        // three copies.
        pooler.hazard1 = Pool("Hazard1", glaive, 3);
        pooler.hazard2 = Pool("Hazard2", glaive, 3);
        pooler.hazard3 = Pool("Hazard3", glaive, 3);
        pooler.sword = Pool("Sword", sword, 3);
        pooler.alert = Pool("Alert", Make("Alert", "Alert", true), 6);
        pooler.ring = Pool("Ring", Make("Ring", "Untagged", true), 3);
        pooler.shield = Pool("Shield", Make("Shield", "Untagged", true), 3);
        // The boundary stays active and has no pool; it is only handed to the glaive as the
        // collider in the trigger call further down.
        Collider2D boundary = Make("Boundary", "Boundary").AddComponent<Collider2D>();

        // The first Step calls every Start that is due, and the second lets the objects made
        // during it run once before the heroes are looked up.
        Step();
        Step();
        GameObject romeo = GameObject.FindGameObjectWithTag("Romeo");
        GameObject juliet = GameObject.FindGameObjectWithTag("Juliet");
        Console.WriteLine("music: " + music.clip.name + (music.isPlaying ? " playing" : " stopped") + (music.loop ? ", looped" : ""));
        Console.WriteLine("rings " + rings.text + ", hugs " + hugs.text + ", goal " + goals.nextGoal.text + " hugs for " + goals.nextReward.text + " rings");

        // The jump is held for 20 frames, which is 0.4 s of game time at the default frame time of
        // 0.02 and a time scale of 1.
        buttons.RJump();
        for (int i = 0; i < 20; i++) Step();
        buttons.StopRJump();
        Console.WriteLine("frame " + frame + ": Romeo let go of the jump at " + romeo.transform.position + ", Juliet at " + juliet.transform.position);

        while (!Touching(romeo, juliet) && frame < 1000) Step();
        // The loop above ends at the first touch or at frame 1000, and this line prints in both
        // cases.
        Console.WriteLine("frame " + frame + ": Romeo meets Juliet at " + romeo.transform.position);
        // SendMessage calls OnCollisionEnter2D on each of Romeo's components that declares it, and
        // only while Romeo is active in the hierarchy.
        romeo.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = juliet });
        while (Touching(romeo, juliet) && frame < 1000) Step();
        romeo.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = juliet });
        Console.WriteLine("frame " + frame + ": they part at " + romeo.transform.position + " and " + juliet.transform.position + ", time scale " + Time.timeScale);
        // One more frame lets Update react to the exit before the counters are read.
        Step();
        Console.WriteLine("hugs " + hugs.text + ", score " + score.tScore.text + ", rings " + rings.text + ", goal " + goals.nextGoal.text + " hugs for " + goals.nextReward.text + " rings");

        // Inactive pool copies and the inactive template are skipped; if several glaives are
        // active in one frame, the last one in scene order is used.
        GameObject hit = null;
        while (hit == null && frame < 5000)
        {
            Step();
            foreach (GameObject g in Host.objects)
                if (g.activeInHierarchy && g.GetComponent<GlaiveScript>() != null) hit = g;
        }
        Console.WriteLine("frame " + frame + ": a glaive hits Romeo");
        // Send passes the collider because OnTriggerEnter2D takes a parameter; a method with no
        // parameters would be called without it.
        hit.SendMessage("OnTriggerEnter2D", romeo.GetComponent<Collider2D>());
        Console.WriteLine("Romeo hit: " + romeo.GetComponent<Animator>().GetBool("hit") + ", time scale " + Time.timeScale);
        for (int i = 0; i < 10; i++) Step();
        Console.WriteLine("frame " + frame + ": the glaive reaches a boundary");
        hit.SendMessage("OnTriggerEnter2D", boundary);
        // Application.loadedLevel holds the index that LoadLevel last recorded.
        Console.WriteLine("game over: scene " + Application.loadedLevel + " asked for, time scale " + Time.timeScale);
    }
}
