/*
 * Fills one level's panel on the selection screen and handles unlocking it with rings.
 * MyLevelUpdate must run first, because it stores the level index in a field and the unlock price
 * under the shared "cost2unlock" key that UnlockItem reads, so the last locked level shown sets
 * that price. Unlocking writes 1 under "L" plus the index and deducts the price from "totalrings".
 */
using UnityEngine;
using UnityEngine.UI;

//Level Selection screen
public class LevelUpdater : MonoBehaviour {

    public Text name, goal, reward, ringsleft, cost;
    private int lIndex;
    public GameObject picture, unlockMe;

    public void MyLevelUpdate (string newname, int levelIndex, bool unlocked, int cost2unlock)
    {
        name.text = newname;
	    lIndex = levelIndex;
        // Per-level keys join the index and a suffix, so level 3 uses "3hugs" and "3reward".
        string hugsIndex = levelIndex + "hugs";
        string rewardIndex = levelIndex+ "reward";
        //if this is a new player, set hugs and rewards
        if (!PlayerPrefs.HasKey(hugsIndex))
        {
            // Both defaults are written only when the hugs key is absent.
            PlayerPrefs.SetInt(hugsIndex, 10);
            PlayerPrefs.SetInt(rewardIndex, 20);
        }

        goal.text = PlayerPrefs.GetInt(hugsIndex).ToString();
        reward.text = PlayerPrefs.GetInt(rewardIndex).ToString();

        if (!unlocked) //if it is still locked
        {
            cost.text = cost2unlock.ToString();
            picture.GetComponent<Image>().enabled = true;
            unlockMe.GetComponent<Image>().enabled = true;
            unlockMe.GetComponent<Button>().enabled = true;
            unlockMe.GetComponentInChildren<Text>().text = "Unlock";
            PlayerPrefs.SetInt("cost2unlock", cost2unlock);
        }
        else
        {
            DisableButton();
            // The level shown, once unlocked, is the one GoalRewardScript plays.
            PlayerPrefs.SetInt("level_selected", levelIndex);
        }
    }

    public void UnlockItem()
    {
        if (PlayerPrefs.GetInt("totalrings") >= PlayerPrefs.GetInt("cost2unlock"))
        {
            string levelKey = "L" + lIndex;
            PlayerPrefs.SetInt(levelKey, 1);
            PlayerPrefs.SetInt("level_selected", lIndex);
            DisableButton();
            // With 500 rings and a price of 300, 200 remain and are shown and saved.
            int leftover = PlayerPrefs.GetInt("totalrings") - PlayerPrefs.GetInt("cost2unlock");
            PlayerPrefs.SetInt("totalrings", leftover);
            ringsleft.text = leftover.ToString();
            PlayerPrefs.Save();
        }
        else
        {
            // With too few rings the button is disabled and hidden, and the level stays locked.
            unlockMe.GetComponent<Button>().enabled = false;
            unlockMe.GetComponent<Image>().enabled = false;
            unlockMe.GetComponentInChildren<Text>().text = "Need More Rings!";
        }

    }

    private void DisableButton()
    {   
        cost.text = string.Empty;
        picture.GetComponent<Image>().enabled = false;
        unlockMe.GetComponent<Image>().enabled = false;
        unlockMe.GetComponent<Button>().enabled = false;
        unlockMe.GetComponentInChildren<Text>().text = string.Empty;
    }
}
