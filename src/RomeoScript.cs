/*
 * Drives the player character: each physics step it moves right by speed, and while a button has
 * set the jump flag it also rises and plays the rjump animation on itself and every child. Update
 * wraps or clamps it to the screen bounds. Touching an object tagged Juliet spawns hearts, counts
 * a hug into the text and PlayerPrefs "score", notifies GoalRewardScript on the main camera, and
 * slows time until the two separate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RomeoScript : MonoBehaviour {

	//variable declarations

	private Rigidbody2D rb2d;
	private Animator pAnim;
	public float speed = 0.8f;
	public float jumpPower = 2f;
	private bool trigger;
	private GameObject hearts;
	public GameObject heartsPrefab;
	public float ybound = 1f;
	public float xbound = 1.8f;
	private Text hugs;
	private int hugssofar;
	private Text rings;
	private int ringsowned;
	public Text goal;
	private int goalnext;
	private GameObject cam;

	// Use this for initialization
	void Start () {

		trigger = false;
		rb2d = GetComponent<Rigidbody2D>();
		pAnim = GetComponent<Animator>();
		hugs = GameObject.FindGameObjectWithTag("Hugs").GetComponent<Text>();
		hugssofar = PlayerPrefs.GetInt("score");
		hugs.text = hugssofar.ToString();
		PlayerPrefs.SetInt("Hugs", 0);
		PlayerPrefs.Save();

		rings = GameObject.FindGameObjectWithTag("Rings").GetComponent<Text>();
		ringsowned = PlayerPrefs.GetInt("totalrings");
		rings.text = ringsowned.ToString();

		cam = GameObject.FindGameObjectWithTag ("MainCamera");

	}

	void Update() {

		//bounding characters to be on screen
		if (transform.position.y <= -ybound) {
			transform.position = new Vector2 (transform.position.x, ybound + 0.25f);
		}
		// Leaving on the right wraps to the left edge: with xbound 1.8, x 1.8 jumps to -1.8, while
		// the left check only snaps back positions past -1.85.
		if (transform.position.x >= xbound) {
			transform.position = new Vector2 (-xbound, transform.position.y);
		}
		if (transform.position.x <= -xbound - 0.05f) {
			transform.position = new Vector2 (-xbound, transform.position.y);
		}
		
	}

	void FixedUpdate () {

		//romeo is moving horizontally at all times
		float spd = speed * Time.deltaTime;

		if (trigger) {
			RomeoJump();
		} else {
			//when the trigger is set to false, this animation also sets back to false
			pAnim.SetBool("rjump", false);
			foreach (Transform child in transform) {
				child.GetComponent<Animator>().SetBool("rjump", false);
			}
		}

		rb2d.transform.Translate(spd, 0f, 0f);

	}

	public void RomeoJump() {
		//this function is called by a button
		trigger = true;
		pAnim.SetBool("rjump", true);
		foreach (Transform child in transform) {
			child.GetComponent<Animator>().SetBool("rjump", true);
		}
		// This runs every physics step while trigger holds; jumpPower 2 lifts 0.04 units per 0.02
		// s step.
		float jumpsp = jumpPower * Time.deltaTime;
		rb2d.transform.Translate (0, jumpsp, 0);

	}

	public void JumpStop() {
		//function to set jumping back to false
		trigger = false;
	}

	IEnumerator OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Juliet") {
			hearts = Instantiate (heartsPrefab, transform.position, Quaternion.identity);
			hugssofar++;
			hugs.text = hugssofar.ToString();

			PlayerPrefs.SetInt("score", hugssofar);

			cam.GetComponent<GoalRewardScript>().AwardAndUpdate(hugssofar);

			// The slowed time also stretches the half-second wait, since WaitForSeconds counts
			// scaled time, before both bodies are pushed 0.12 apart.
			Time.timeScale = 0.3f;
			yield return StartCoroutine("WaitABit");
			rb2d.transform.Translate(0.12f, 0, 0);
			coll.gameObject.transform.Translate(-0.12f, 0, 0);
		}
	}

	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag == "Juliet") {
			Time.timeScale = 1.0f;
		}
	}

	IEnumerator WaitABit() {

		yield return new WaitForSeconds(0.5f);
	}

}
