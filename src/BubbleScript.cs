using UnityEngine;

/// <summary>
/// Has no behaviour of its own; glaives find bubbles by the "Bubble" tag.
/// </summary>
public class BubbleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
