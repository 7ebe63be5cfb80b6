/*
 * Fills a stats panel for a shown character: its name, jump and speed as tallies, the selected
 * index saved under the selector's type, and the lock overlay with its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUpdater : MonoBehaviour {

	public Text name;
	public Text jump;
	public Text speed;
	public Text cost;

	public GameObject picture;
	public GameObject unlockMe;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StatsUpdate(string newname, float newjump, float newspeed, int index, bool unlocked, int cost2unlock) {
		name.text = newname;
		if (newjump == 2f) {
			jump.text = "Jump: I";
		} else if (newjump == 2.5f) {
			jump.text = "Jump: II";
		} else if (newjump == 3f) {
			jump.text = "Jump: III";
		} else {
			jump.text = "Jump: IIII";
		}
		if (newspeed == 0.6f) {
			speed.text = "Speed: I";
		} else if (newspeed == 0.8f) {
			speed.text = "Speed: II";
		} else if (newspeed == 1f) {
			speed.text = "Speed: III";
		} else {
			speed.text = "Speed: IIII";
		}

		gameObject.GetComponentInChildren<ExampleCharacterSelector>().SelectedName (newname);
		// The shown hero's index, e.g. "romeo_selected", is what UnlockItem hands on to the game.
		PlayerPrefs.SetInt (gameObject.GetComponentInChildren<ExampleCharacterSelector>().type + "_selected", index);

		// A locked hero shows the picture overlay and an active unlock button, and its price is
		// stored in "cost2unlock"; an unlocked one hides both and blanks the cost and button
		// texts.
		if (!unlocked) {
			cost.text = cost2unlock.ToString();
			picture.GetComponent<Image>().enabled = true;
			unlockMe.GetComponent<Image>().enabled = true;
			unlockMe.GetComponent<Button>().enabled = true;
			PlayerPrefs.SetInt ("cost2unlock", cost2unlock);

		} else {
			cost.text = string.Empty;
			picture.GetComponent<Image>().enabled = false;
			unlockMe.GetComponent<Image>().enabled = false;
			unlockMe.GetComponent<Button>().enabled = false;
			unlockMe.GetComponentInChildren<Text>().text = string.Empty;
		}

	}

}
