using UnityEngine;
using UnityEngine.UI;

public class UpdateFields : MonoBehaviour {

	public Text ringsowned;

	// Use this for initialization
	void Start () {
		UpdateTextRings ();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows 0 until a ring total has been saved.
	/// </summary>
	public void UpdateTextRings() {
		ringsowned.text = PlayerPrefs.GetInt ("totalrings").ToString();
	}
}
