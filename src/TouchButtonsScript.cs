/*
 * Forwards touch-button events to the objects tagged Romeo and Juliet, calling the jump and
 * jump-stop methods on their RomeoScript and JulietScript components.
 */
using UnityEngine;

public class TouchButtonsScript : MonoBehaviour {

	GameObject romeo;

	GameObject juliet;

	// Use this for initialization
	void Start () {
		romeo = GameObject.FindGameObjectWithTag ("Romeo");
		juliet = GameObject.FindGameObjectWithTag ("Juliet");
	}
	public void RJump() {
		// Looks the tagged object up again if Start found none or it was destroyed; the stop
		// methods use whatever reference is cached.
		if (romeo == null) {
			romeo = GameObject.FindGameObjectWithTag ("Romeo");
		}
		romeo.GetComponent<RomeoScript> ().RomeoJump ();
	}
	public void JJump() {
		if (juliet == null) {
			juliet = GameObject.FindGameObjectWithTag ("Juliet");
		}
		juliet.GetComponent<JulietScript> ().JulietJump ();
	}
	public void StopJJump() {
		juliet.GetComponent<JulietScript> ().JumpStop ();
	}
	public void StopRJump() {
		romeo.GetComponent<RomeoScript> ().JumpStop();
	}

}
