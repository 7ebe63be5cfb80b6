/*
 * Launches a spinning projectile and reacts to what it touches. Each time the object is enabled it
 * starts at x = -2 or x = 2 with a small random height and gets one random impulse. Touching a
 * "Juliet" or "Romeo" object spawns the bloodshot effect, calls HitScript.Hit, slows time and sets
 * gameover. After that, the next Boundary contact restores normal speed and asks GameManager to
 * load scene 5. Until then, a Boundary or Bubble contact just deactivates the glaive.
 */
using UnityEngine;

public class GlaiveScript : MonoBehaviour {

    private Rigidbody2D rb2d;
    public float yMaxForce = 3f;
    public float xMaxForce = 3f;
    public GameObject bloodshot;
    private GameObject manager;
    private GameObject sfx;
    private bool gameover = false;

	// Use this for initialization
	void Awake () {
        manager = GameObject.Find("GameManager");
        sfx = GameObject.FindGameObjectWithTag("SFX");
        rb2d = GetComponent<Rigidbody2D>();
	}

    void OnEnable()
    {
        // Because xMaxForce is a float, the float overload is used, so with the default 3 each
        // component falls between 1 and 3.
        float xForce = Random.Range(1, xMaxForce);
        float yForce = Random.Range(1, yMaxForce);

        float xStartPos = -2;

        float yStartPos = Random.Range(-0.4f, 0.4f);

        float randomDirection = Random.Range(-1f, 1f);

        // About half of the launches are mirrored. For example, xForce 2.5 becomes -2.5 and the
        // start moves from x = -2 to x = 2, so the horizontal push always points toward the
        // centre.
        if (randomDirection < 0)
        {
            xForce *= -1;
            xStartPos *= -1;
        }

        transform.position = new Vector3(xStartPos, yStartPos, 0);
        Vector2 forceToAdd = new Vector2(xForce, yForce);
        rb2d.AddForce(forceToAdd, ForceMode2D.Impulse);
    }

	// Update is called once per frame
	void Update () {

        // Rotate the glaive so it doesn't look boring...
        transform.Rotate(0, 0, 100 * Time.deltaTime);

	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Juliet" || other.gameObject.tag == "Romeo")
        {

            Instantiate(bloodshot, transform.position, Quaternion.identity);

            // From here on, a Boundary contact ends the round instead of recycling the glaive.
            gameover = true; 

            print("glaive hit");

            other.gameObject.GetComponent<HitScript>().Hit();
               
            // This slow motion lasts until the gameover Boundary branch sets timeScale back to 1.
            Time.timeScale = 0.2f;

        }

        if (other.gameObject.tag == "Boundary" && !gameover)
        {

            // Deactivating rather than destroying lets a later enable run OnEnable again with a
            // fresh random path.
            gameObject.SetActive(false);

        }

        else if (other.gameObject.tag == "Boundary" && gameover)
        {

            Time.timeScale = 1;

            manager.GetComponent<GameManager>().LoadSceneByIndex(5);
        }  

        if(other.gameObject.tag == "Bubble")
        {
            sfx.GetComponent<SFXArrayScript>().PlaySFX(6);
            Destroy(other.gameObject);

            // After a hit the glaive must still reach a boundary to end the game.
            if (!gameover)
                gameObject.SetActive(false);
        }
     }
}
