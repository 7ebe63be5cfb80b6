using UnityEngine;

//pool back the game object in its use is done
public class PoolMeBack : MonoBehaviour {

    GameObject pool;
    ParticleSystem pSystem;
    public int type;

	// Use this for initialization
	void Start () {
	    // Requires an object tagged "Pool" carrying ObjectPool.
	    pool = GameObject.FindGameObjectWithTag("Pool");
        pSystem = GetComponent<ParticleSystem>();
   	}
	
	// Update is called once per frame
	void Update () {
        // type 1 returns the object once its particle system has stopped; the object must also
        // share a prefab's name to be accepted.
        if (type == 1 && pSystem.isStopped)
        {
            pool.GetComponent<ObjectPool>().PoolObject(gameObject);
        }
	}

    /// <summary>
    /// Private with no caller in this class.
    /// </summary>
    private void UnpoolMe(int type)
    {
        if (type == 2) //2 = sword
        {
            pool.GetComponent<ObjectPool>().PoolObject(gameObject);
        }
    }
}
