using UnityEngine;

/// <summary>
/// Holds no behaviour; only the empty Unity lifecycle methods are present.
/// </summary>
public class MyLevelMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
