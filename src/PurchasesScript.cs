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
        int to = PlayerPrefs.GetInt("totalrings");
        to = to + rings;
        PlayerPrefs.SetInt("totalrings", to);
        PlayerPrefs.Save();
        tResult.text = "Transaction Completed. Thanks!";
    }

    public void IAPFail()
    {
        tResult.text = "Transaction Failed.";
    }

}
