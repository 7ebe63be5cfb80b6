using UnityEngine;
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

    protected static void Frames(int count, float frameTime = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.Step(frameTime);
    }
}
