using UnityEngine;
using System.Collections.Generic;

// Simple Object Pool, that creates a fixed number of objects to be used over and over
public class ObjectPool : MonoBehaviour
{

    public static ObjectPool instance;

    public GameObject[] objectPrefabs;

    public List<GameObject>[] pooledObjects;
    public int[] amountToBuffer;
    public int defaultBufferAmount = 3;

    protected GameObject containerObject;

    // need to set this to the same as you instantiate
    public Vector3 newPos;

    void Awake()
    {
        // Last instance to wake wins; other scripts may reach the pool through this static field.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

        // CREATE A PLACE TO BUT OBJECTS UNDER IN THE HIERARCHY
        this.containerObject = new GameObject("ObjectPool");

        // One list per prefab, matched by index to objectPrefabs and amountToBuffer.
        pooledObjects = new List<GameObject>[objectPrefabs.Length];

        int inspectorIndex = 0;
        foreach (GameObject objectPrefab in objectPrefabs)
        {

            pooledObjects[inspectorIndex] = new List<GameObject>();

            int bufferAmount;
            // Prefabs past the end of amountToBuffer get defaultBufferAmount copies, e.g. 3.
            if (inspectorIndex < amountToBuffer.Length) bufferAmount = amountToBuffer[inspectorIndex];
            else bufferAmount = defaultBufferAmount;

            for (int i = 0; i < bufferAmount; i++)
            {
                GameObject newObj = Instantiate(objectPrefab) as GameObject; 
                // Renaming drops the "(Clone)" suffix, because lookups in both methods match
                // instances to prefabs by name.
                newObj.name = objectPrefab.name;
                PoolObject(newObj);
            }

            inspectorIndex++;

        }

    }

    // CALL THIS METHOD TO GET OBJECTS, SETS NEW POSITION FOR REPOOLED OBJECT
    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {

        for (int i = 0; i < objectPrefabs.Length; i++)
        {

            GameObject prefab = objectPrefabs[i];

            // Matches by prefab name; with duplicate names only the first prefab is ever served.
            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    pooledObject.transform.parent = null;
                    //SET POSITION
                    pooledObject.transform.position = newPos;
                    pooledObject.SetActiveRecursively(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    // Named after the prefab, as Start names its copies, so PoolObject takes it back.
                    GameObject newObj = Instantiate(objectPrefabs[i]) as GameObject;
                    newObj.name = objectPrefabs[i].name;
                    return newObj;
                }
                break;
            }

        }
        // Null when no prefab has that name, or when its list is empty and onlyPooled is true.
        return null;

    }

    // CALL THIS TO PUT THINGS IN THE POOL
    public void PoolObject(GameObject obj)
    {

        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            if (objectPrefabs[i].name == obj.name)
            {
                // Objects whose name matches no prefab are ignored and stay active in the scene.
                obj.SetActiveRecursively(false);
                obj.transform.parent = containerObject.transform;
                pooledObjects[i].Add(obj);
                return;
            }
        }
    }
}
