using UnityEngine;
using Xunit;

public class Play : Scene
{
    [Fact]
    public void GlaiveThatHitAHeroEndsTheGameAtTheBoundary()
    {
        Manager();
        Make("SFX", "SFX").AddComponent<SFXArrayScript>();
        GameObject romeo = Make("Romeo", "Romeo");
        romeo.AddComponent<Animator>();
        romeo.AddComponent<HitScript>();
        Collider2D hero = romeo.AddComponent<Collider2D>();
        Collider2D boundary = Make("Boundary", "Boundary").AddComponent<Collider2D>();
        GameObject glaive = Prefab("Glaive");
        glaive.AddComponent<Rigidbody2D>();
        glaive.AddComponent<GlaiveScript>().bloodshot = Prefab("Blood");
        glaive = (GameObject)Object.Instantiate(glaive);
        Frames(1);

        glaive.SendMessage("OnTriggerEnter2D", hero);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.True(romeo.GetComponent<Animator>().GetBool("hit"));

        glaive.SendMessage("OnTriggerEnter2D", boundary);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(5, Application.loadedLevel);
    }
}
