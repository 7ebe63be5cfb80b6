/*
 * Lets the player unlock the selected character by spending rings stored in PlayerPrefs.
 * SelectedName must run first, since it sets the name that UnlockItem stores its unlock flag
 * under. Both methods end in UnlockButton, which shows or hides the unlock button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExampleCharacterSelector : MonoBehaviour
{
	public Text message;
	public Text ringsleft;
	public string type;
	public GameObject unlockMe;
	public GameObject picture;
	public Text cost;

	private string m_name;

	public void SelectedName (string name)
	{
		print (name + " selected");
		m_name = name;
		// A stored 1 marks the name as unlocked; a key that was never set reads as 0, so the
		// button is shown.
		if (PlayerPrefs.GetInt(m_name) == 1){
			// UNLOCKED

			UnlockButton(false);

		} else{
			// NOT UNLOCKED

			UnlockButton(true);
		}
	}

	public void UnlockItem()
	{
		if (PlayerPrefs.GetInt("totalrings") >= PlayerPrefs.GetInt("cost2unlock")){
			PlayerPrefs.SetInt(m_name, 1); //UNLOCKED NOW
			if(type=="romeo"){
				PlayerPrefs.SetString("romeo_name", m_name); //STORES ROMEO CHARACTER NAME
				PlayerPrefs.SetInt("malehero_selected", PlayerPrefs.GetInt("romeo_selected"));
			} else if (type=="juliet"){
				PlayerPrefs.SetString("juliet_name", m_name); //STORES JULIET CHARACTER NAME
				PlayerPrefs.SetInt("femalehero_selected", PlayerPrefs.GetInt("juliet_selected"));
			}
			cost.text = string.Empty;
			picture.GetComponent<Image>().enabled = false;
			// With 50 rings and a cost of 30, 20 rings are kept and shown.
			int leftover = PlayerPrefs.GetInt("totalrings")-PlayerPrefs.GetInt("cost2unlock");
			PlayerPrefs.SetInt("totalrings", leftover);
			ringsleft.text = leftover.ToString();
			PlayerPrefs.Save();
			UnlockButton(false);
		} else{
			UnlockButton(false);
			// Set after UnlockButton(false) clears the label, so this message stays while the
			// button is disabled.
			unlockMe.GetComponentInChildren<Text>().text = "Need More Rings!";
		}
	}

	void UnlockButton(bool state){
		if (state){
			unlockMe.GetComponentInChildren<Text>().text = "Unlock";
		} else{
			unlockMe.GetComponentInChildren<Text>().text = string.Empty;		
		}
		unlockMe.GetComponent<Image>().enabled = state;
		unlockMe.GetComponent<Button>().enabled = state;
	}
}
