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
        pool.amountToBuffer = new[] { 1 };
        pool.defaultBufferAmount = 2;
        Frames(1);
        GameObject container = GameObject.Find("ObjectPool");
        int buffered = 0;
        foreach (Transform copy in container.transform)
            if (!copy.gameObject.activeSelf) buffered++;
        Assert.Equal(3, buffered);

        pool.newPos = new Vector3(1f, 2f, 0f);
        GameObject served = pool.GetObjectForType("Spark", true);
        Assert.True(served.activeInHierarchy);
        Assert.Equal(2f, served.transform.position.y);
        Assert.Null(pool.GetObjectForType("Spark", true));
        Assert.Null(pool.GetObjectForType("Fire", false));

        GameObject extra = pool.GetObjectForType("Spark", false);
        Assert.True(extra.activeInHierarchy);
        pool.PoolObject(extra);
        Assert.False(extra.activeSelf);
        Assert.Same(container.transform, extra.transform.parent);

        Frames(10);
        Assert.False(served.activeSelf);
        Assert.Same(container.transform, served.transform.parent);
    }
}
