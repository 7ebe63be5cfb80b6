using UnityEngine;

/// <summary>
/// This is a simple example script that will switch the scene, when the enter key is pressed
/// </summary>
public class DemoSceneSwitcher : MonoBehaviour
{
	public string sceneToLoad;

	void Update()
	{
		// Either the keypad Enter or the main Return key loads sceneToLoad.
		if (Input.GetKey (KeyCode.KeypadEnter) || Input.GetKey ("return")) {
			Application.LoadLevel (sceneToLoad);
		}
	}
}
