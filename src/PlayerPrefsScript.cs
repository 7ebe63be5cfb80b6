/*
 * Seeds saved data at scene start. The ring total, hero unlocks, level unlocks and the selected
 * level get defaults only when their keys are missing, so earlier progress survives. Hero
 * selections, hero names and the score are overwritten on every start. A value of 1 marks an
 * unlocked item and 0 a locked one.
 */
using UnityEngine;

public class PlayerPrefsScript : MonoBehaviour {

    //check to see if persistent data exists
    //if not, set what needs to be set
    void Start () {
        
        if (!PlayerPrefs.HasKey("totalrings"))
        {
            // A new player starts with 500 rings to spend on unlocks.
            PlayerPrefs.SetInt("totalrings", 500);
        }
        //preset for male
        if (!PlayerPrefs.HasKey("Romeo"))
        {
            // Romeo is the only male hero unlocked by default.
            PlayerPrefs.SetInt("Romeo", 1);
        }
        if (!PlayerPrefs.HasKey("Mercutio"))
        {
            PlayerPrefs.SetInt("Mercutio", 0);
        }
        if (!PlayerPrefs.HasKey("Hamlet"))
        {
            PlayerPrefs.SetInt("Hamlet", 0);
        }
        if (!PlayerPrefs.HasKey("Othello"))
        {
            PlayerPrefs.SetInt("Othello", 0);
        }
        if (!PlayerPrefs.HasKey("Benedick"))
        {
            PlayerPrefs.SetInt("Benedick", 0);
        }
        if (!PlayerPrefs.HasKey("Tybalt"))
        {
            PlayerPrefs.SetInt("Tybalt", 0);
        }
        if (!PlayerPrefs.HasKey("Solrivan"))
        {
            PlayerPrefs.SetInt("Solrivan", 0);
        }
        // These writes are unguarded, so each start resets the male selection to index 0.
        PlayerPrefs.SetInt("romeo_selected", 0);
        PlayerPrefs.SetString("romeo_name", "Romeo");
        PlayerPrefs.SetInt("malehero_selected", 0);
        
        if (!PlayerPrefs.HasKey("cost2unlock"))
        {
            // This stays 0 until a locked level's panel stores a real price.
            PlayerPrefs.SetInt("cost2unlock", 0);
        }

        //preset females
        if (!PlayerPrefs.HasKey("Juliet"))
        {
            // Juliet is the only female hero unlocked by default.
            PlayerPrefs.SetInt("Juliet", 1);
        }
        if (!PlayerPrefs.HasKey("Ophelia"))
        {
            PlayerPrefs.SetInt("Ophelia", 0);
        }
        if (!PlayerPrefs.HasKey("Desdemona"))
        {
            PlayerPrefs.SetInt("Desdemona", 0);
        }
        if (!PlayerPrefs.HasKey("Angelica"))
        {
            PlayerPrefs.SetInt("Angelica", 0);
        }
        if (!PlayerPrefs.HasKey("Beatrice"))
        {
            PlayerPrefs.SetInt("Beatrice", 0);
        }
        if (!PlayerPrefs.HasKey("Rosaline"))
        {
            PlayerPrefs.SetInt("Rosaline", 0);
        }
        if (!PlayerPrefs.HasKey("Oblatec"))
        {
            PlayerPrefs.SetInt("Oblatec", 0);
        }
        if (!PlayerPrefs.HasKey("juliet_selected"))
        {
            PlayerPrefs.SetInt("juliet_selected", 0);
        }
        PlayerPrefs.SetString("juliet_name", "Juliet");
        // Like the male selection, this is reset on each start, so index 0 is chosen again.
        PlayerPrefs.SetInt("femalehero_selected", 0);
        
        //level-based preset
        if (!PlayerPrefs.HasKey("L0"))
        {
            // Level 0 starts unlocked, and the keys follow the "L" plus index form that UnlockItem
            // writes.
            PlayerPrefs.SetInt("L0", 1);
        }
        if (!PlayerPrefs.HasKey("L1"))
        {
            PlayerPrefs.SetInt("L1", 0);
        }
        if (!PlayerPrefs.HasKey("L2"))
        {
            PlayerPrefs.SetInt("L2", 0);
        }
        if (!PlayerPrefs.HasKey("L3"))
        {
            PlayerPrefs.SetInt("L3", 0);
        }
        if (!PlayerPrefs.HasKey("L4"))
        {
            PlayerPrefs.SetInt("L4", 0);
        }
        if (!PlayerPrefs.HasKey("L5"))
        {
            PlayerPrefs.SetInt("L5", 0);
        }
        if (!PlayerPrefs.HasKey("L6"))
        {
            PlayerPrefs.SetInt("L6", 0);
        }
        if (!PlayerPrefs.HasKey("L7"))
        {
            PlayerPrefs.SetInt("L7", 0);
        }
       
        if(!PlayerPrefs.HasKey("level_selected"))
        {
            PlayerPrefs.SetInt("level_selected", 0);
        }
        // The score is cleared on every start.
        PlayerPrefs.SetInt("score", 0);

        // Save writes the changes to disk now rather than only on a normal quit.
        PlayerPrefs.Save();
	}
}
