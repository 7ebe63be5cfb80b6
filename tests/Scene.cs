using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, clock and PlayerPrefs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Random.InitState(7);
    }

    protected static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>An inactive object the host keeps as a prefab.</summary>
    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Make(name, tag);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>The "GameManager": music AudioSource, MusicManager and GameManager.</summary>
    protected static GameObject Manager()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<MusicManager>();
        manager.AddComponent<GameManager>();
        return manager;
    }

    protected static GameObject MainCamera()
    {
        GameObject cam = Make("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioToggleHandler>();
        return cam;
    }

    protected static Text Label(string name, string tag = "Untagged")
    {
        return Make(name, tag).AddComponent<Text>();
    }

    /// <summary>The play scene's camera with its GoalRewardScript and sound.</summary>
    protected static GoalRewardScript Goals()
    {
        GameObject cam = MainCamera();
        cam.AddComponent<AudioSource>();
        GoalRewardScript goals = cam.AddComponent<GoalRewardScript>();
        goals.nextGoal = Label("Goal");
        goals.nextReward = Label("Reward");
        goals.ringsOwned = Label("Owned");
        return goals;
    }

    /// <summary>A hero as the prefabs hold it: body, animator, a child with an animator, hit script.</summary>
    protected static GameObject Hero(GameObject hero)
    {
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<HitScript>();
        hero.AddComponent<Collider2D>();
        GameObject sprite = Make("Sprite");
        sprite.AddComponent<Animator>();
        sprite.transform.parent = hero.transform;
        return hero;
    }

    /// <summary>The "SFX" object with its seven clips.</summary>
    protected static SFXArrayScript Effects()
    {
        GameObject sfx = Make("SFX", "SFX");
        sfx.AddComponent<AudioSource>();
        SFXArrayScript effects = sfx.AddComponent<SFXArrayScript>();
        effects.clips = new AudioClip[7];
        for (int i = 0; i < 7; i++) effects.clips[i] = new AudioClip();
        return effects;
    }

    /// <summary>What a hazard meets: a collider on an object with that tag.</summary>
    protected static Collider2D Contact(string tag)
    {
        return Make(tag, tag).AddComponent<Collider2D>();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Step();
    }
}
