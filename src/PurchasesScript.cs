using UnityEngine;
using UnityEngine.UI;

//handles the purchase confirmation on the store screen
public class PurchasesScript : MonoBehaviour {

    public Text tResult;
	// Use this for initialization
	void Start () {
	    // A single space rather than empty, leaving the label blank until a result arrives.
	    tResult.text = " ";
	}
	
	/// <summary>
	/// Adds the purchased rings to the saved total and saves immediately so the purchase persists.
	/// </summary>
	public void IAPSuccess(int rings)
    {
        int total = PlayerPrefs.GetInt("totalrings");
        total = total + rings;
        PlayerPrefs.SetInt("totalrings", total);
        PlayerPrefs.Save();
        tResult.text = "Transaction Completed. Thanks!";
    }

    public void IAPFail()
    {
        tResult.text = "Transaction Failed.";
    }

}
