using UnityEngine;

public class TrailLayerScript : MonoBehaviour {

	public string sortLayerName = "effects"; // The name of the Sorting Layer.

	/// <summary>
	/// Higher values draw above lower ones on the same sorting layer.
	/// </summary>
	public int sortLayerOrder = 9; 

	// Use this for initialization
	void Start () {
		TrailRenderer trail = GetComponent<TrailRenderer>();
		trail.sortingLayerName = sortLayerName;
		trail.sortingOrder = sortLayerOrder;
	}
}
