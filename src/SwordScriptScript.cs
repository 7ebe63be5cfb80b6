/*
 * Moves a sword down at a random 2 to 2.5 units per second. The tag checks are separate: a
 * Boundary hides it, a Bubble is destroyed with sound 6 and hides it, and an Alert is hidden.
 */
using UnityEngine;

public class SwordScriptScript : MonoBehaviour {

	GameObject sfx;
	
	private float speed;

	// Use this for initialization
	void Start () {
	
		sfx = GameObject.FindGameObjectWithTag("SFX");
		speed = Random.Range(2f, 2.5f);


	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Translate(0, -speed * Time.deltaTime, 0);
		
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Boundary") {
			gameObject.SetActive(false);
		}
		if (other.tag == "Bubble") {
			sfx.GetComponent<SFXArrayScript>().PlaySFX (6);
			Destroy (other.gameObject);
			gameObject.SetActive(false);
		}
		if (other.tag == "Alert") {
			other.gameObject.SetActive(false);
		}
	}
}
