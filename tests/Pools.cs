/*
 * These tests cover the hazard pools and two small effect scripts. ObjectPool buffers inactive
 * copies of each prefab under an "ObjectPool" container, serves them by prefab name, can grow, and
 * takes copies back. ObjectPoolerScript reads its thresholds t1 to t6 and spawns one hazard band
 * from its EZObjectPools, some bands with an alert beside them, and raises thresholds as the score
 * grows. The remaining tests check that spent particles destroy themselves and that the trail gets
 * its sorting layer.
 */
using EZObjectPools;
using UnityEngine;
using Xunit;

public class Pools : Scene
{
    [Fact]
    public void ObjectPoolServesTakesBackAndGrows()
    {
        GameObject spark = Prefab("Spark");
        spark.AddComponent<ParticleSystem>().duration = 0.1f;
        spark.AddComponent<PoolMeBack>().type = 1;
        ObjectPool pool = Make("Pool", "Pool").AddComponent<ObjectPool>();
        pool.objectPrefabs = new[] { spark, Prefab("Smoke") };
        // amountToBuffer has one entry for two prefabs. Spark gets 1 copy and Smoke falls back to
        // the default 2, so there are 3 inactive copies.
        pool.amountToBuffer = new[] { 1 };
        pool.defaultBufferAmount = 2;
        Frames(1);
        GameObject container = GameObject.Find("ObjectPool");
        int buffered = 0;
        foreach (Transform copy in container.transform)
            if (!copy.gameObject.activeSelf) buffered++;
        Assert.Equal(3, buffered);

        pool.newPos = new Vector3(1f, 2f, 0f);
        // The served Spark is active at newPos, y 2.
        GameObject served = pool.GetObjectForType("Spark", true);
        Assert.True(served.activeInHierarchy);
        Assert.Equal(2f, served.transform.position.y);
        // With true and no idle Spark left, null comes back; an unknown name also gives null.
        Assert.Null(pool.GetObjectForType("Spark", true));
        Assert.Null(pool.GetObjectForType("Fire", false));

        // With false the pool makes a new active copy when it has none idle.
        GameObject extra = pool.GetObjectForType("Spark", false);
        Assert.True(extra.activeInHierarchy);
        // Taking a copy back deactivates it and puts it under the container again.
        pool.PoolObject(extra);
        Assert.False(extra.activeSelf);
        Assert.Same(container.transform, extra.transform.parent);

        // The served Spark carries PoolMeBack and a 0.1 s particle system, and within 10 frames it
        // has returned itself to the container.
        Frames(10);
        Assert.False(served.activeSelf);
        Assert.Same(container.transform, served.transform.parent);
    }

    [Fact]
    public void SpawnerPicksOneBandAtItsPlace()
    {
        ObjectPoolerScript pooler = Make("Hazards").AddComponent<ObjectPoolerScript>();
        EZObjectPool[] pools = new EZObjectPool[7];
        for (int i = 0; i < 7; i++)
        {
            pools[i] = Make("Pool" + i).AddComponent<EZObjectPool>();
            pools[i].Template = Prefab("H" + i);
            pools[i].PoolSize = 2;
        }
        pooler.hazard1 = pools[0];
        pooler.hazard2 = pools[1];
        pooler.hazard3 = pools[2];
        pooler.ring = pools[3];
        pooler.shield = pools[4];
        pooler.sword = pools[5];
        pooler.alert = pools[6];
        pooler.range = 1;
        // The expected x values are those of hazard bands 0 to 2.
        float[] expectedX = { -2.5f, 2.5f, -2f };
        for (int band = 0; band < 6; band++)
        {
            float[] t = new float[6];
            // Thresholds before the band are 0 and those from the band on are 1. With range 1,
            // only that band may spawn: band 3 is the ring, 4 the shield, 5 the sword.
            for (int k = band; k < 6; k++) t[k] = 1f;
            pooler.t1 = t[0]; pooler.t2 = t[1]; pooler.t3 = t[2]; pooler.t4 = t[3]; pooler.t5 = t[4]; pooler.t6 = t[5];
            Frames(1);
            for (int other = 0; other < 6; other++)
                Assert.Equal(other == band, GameObject.Find("H" + other + "(Clone)") != null);
            GameObject spawned = GameObject.Find("H" + band + "(Clone)");
            GameObject alert = GameObject.Find("H6(Clone)");
            Vector3 p = spawned.transform.position;
            if (band < 3) Assert.Equal(expectedX[band], p.x);
            // Band 0's alert is 1 to the right of its hazard at −2.5, band 1's is 1 to the left of
            // 2.5, and the sword's alert is 0.6 below it.
            if (band < 2) Assert.Equal(p.x + (band == 0 ? 1f : -1f), alert.transform.position.x, 4);
            if (band == 5) Assert.Equal(p.y - 0.6f, alert.transform.position.y, 4);
            Assert.Equal(band < 2 || band == 5, alert != null);
            // Deactivated copies are not found by GameObject.Find, so the next band only sees its
            // own spawns.
            spawned.SetActive(false);
            if (alert) alert.SetActive(false);
        }

        // Score 10 raises t1 to 2 and t6 to 3. Going back to score 0 leaves t6 at 3.
        PlayerPrefs.SetInt("score", 10);
        Frames(1);
        Assert.Equal(2f, pooler.t1);
        Assert.Equal(3f, pooler.t6);
        PlayerPrefs.SetInt("score", 0);
        Frames(1);
        Assert.Equal(3f, pooler.t6);
    }

    [Fact]
    public void SpentParticlesAreDestroyed()
    {
        GameObject blood = Make("Blood");
        blood.AddComponent<ParticleSystem>().duration = 0.1f;
        blood.AddComponent<ParticleSystemAutoDestroy>();
        // The 0.1 s system is still alive after 3 frames and destroyed after 8.
        Frames(3);
        Assert.True(blood);
        Frames(5);
        Assert.False(blood);
    }

    [Fact]
    public void TrailGetsItsSortingLayer()
    {
        GameObject trail = Make("Trail");
        TrailRenderer renderer = trail.AddComponent<TrailRenderer>();
        trail.AddComponent<TrailLayerScript>();
        Frames(1);
        // The trail must be on the "effects" sorting layer with order 9.
        Assert.Equal("effects", renderer.sortingLayerName);
        Assert.Equal(9, renderer.sortingOrder);
    }
}
