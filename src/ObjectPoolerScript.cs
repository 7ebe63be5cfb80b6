using UnityEngine;
using EZObjectPools;

public class ObjectPoolerScript : MonoBehaviour {

    //GameObject #1: Most difficult enemy
    public EZObjectPool hazard1;
    //GameObject #2: Medium difficulty enemy
    public EZObjectPool hazard2;
    //GameObject #3: Easiest enemy
    public EZObjectPool hazard3;
    //GameObject #4: Rings
    public EZObjectPool ring;
    //GameObject #5: Shields
    public EZObjectPool shield;
    //GameObject #6: Swords
    public EZObjectPool sword;

    //GameObject #7: Warning graphics
    public EZObjectPool alert;
    //Time thresholds for randomizing the objects. I just used some random values that looked like they would provide acceptable gameplay
    public float t1 = 1f;
    public float t2 = 2f;
    public float t3 = 3f;
    public float t4 = 4f;
    public float t5 = 5f;
    public float t6 = 6f;

    public float pfactor = 5f;

    //using a range 0 to 2000. Each object's probability is based on the current threshold values
    public int range = 2000;

    private int maxScore;
    private int score;
    //(for spawns) random positions for the hazards
    private float ybound = 0.7f;

    // Use this for initialization
    void Start () {
        maxScore = 0;
	}
	
	// Update is called once per frame
    //on every frame, generate an object based on the random number generator and spawn those objects at random positions
	void Update () {

        // A value in [0, range) picks at most one spawn per frame by falling into the band between
        // consecutive thresholds.
        float roll = Random.Range(0, range);

        score = PlayerPrefs.GetInt("score");
        // Only a rising score shifts thresholds; a score reset to 0 never lowers them again.
        if (score > maxScore)
        {
            maxScore = score;
            // Each shift adds score / pfactor to every threshold, e.g. score 10 with pfactor 5
            // adds 2, so t1 becomes 3 and t6 becomes 8.
            float shift = maxScore / pfactor;
            // All bands move together, so t1's band widens cumulatively while the others keep
            // their 1-unit width; once t1 reaches range, only hazard1 can spawn.
            t1 = t1 + shift;
            t2 = t2 + shift;
            t3 = t3 + shift;
            t4 = t4 + shift;
            t5 = t5 + shift;
            t6 = t6 + shift;
        }

        if (roll < t1)
        {
            float xrel = 2.5f;
            float yrel = Random.Range(-ybound, ybound);

            hazard1.TryGetNextObject(new Vector3(-xrel,yrel,0),   Quaternion.identity);
            // The warning is placed one unit inward from the hazard on the same row.
            alert.TryGetNextObject(new Vector3(-xrel+1, yrel, 0), Quaternion.identity);
        }
        else if (roll < t2)
        {
            float xrel = 2.5f;
            float yrel = Random.Range(-ybound, ybound);

            hazard2.TryGetNextObject(new Vector3(xrel, yrel, 0), Quaternion.identity);
            alert.TryGetNextObject(new Vector3(xrel-1, yrel, 0), Quaternion.identity);
        }
        else if (roll < t3)
        {
            float xrel = -2f;
            float yrel = Random.Range(-0.4f, 0.4f);
            
            hazard3.TryGetNextObject(new Vector3(xrel, yrel, 0), Quaternion.identity);
        }
        else if (roll < t4)
        {
            float xrel = Random.Range(-1.5f, 1.5f);
            float yrel = Random.Range(-0.4f, 0.4f);
            ring.TryGetNextObject(new Vector3(xrel, yrel, 0), Quaternion.identity);
        }
        else if (roll < t5)
        {
            float xrel = Random.Range(-1.5f, 1.5f);
            float yrel = Random.Range(-0.4f, 0.4f);
            shield.TryGetNextObject(new Vector3(xrel, yrel, 0), Quaternion.identity);
        }
        else if (roll < t6)
        {
            float xrel = Random.Range(-1f, 1f);
            float yrel = 1.3f;
            sword.TryGetNextObject(new Vector3(xrel, yrel, 0), Quaternion.identity);
            // The warning sits 0.6 below the falling sword.
            alert.TryGetNextObject(new Vector3(xrel, yrel-0.6f, 0), Quaternion.identity);
        }
        
        

    }
}
