/*
 * Each frame, moves the object along the horizontal and vertical input axes, scaled by frame time,
 * and passes both axis values to the Animator.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	private Animator animator;
	private float h;
	private float v;

	void Start () {
		animator = GetComponent<Animator>();
	}

	void Update () {
		h = Input.GetAxis("Horizontal");
		v = Input.GetAxis("Vertical");

		if (v != 0) {
			transform.Translate(0, v * Time.deltaTime, 0);
		}
		if (h != 0) {
			transform.Translate(h * Time.deltaTime, 0, 0);
		}

		animator.SetFloat("Vertical Speed", v);
		animator.SetFloat("Horizontal Speed", h);

	}
}
