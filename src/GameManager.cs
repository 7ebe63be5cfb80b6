using UnityEngine;

//the object named "GameManager": carries the music and loads the scenes
public class GameManager : MonoBehaviour {

    /// <summary>
    /// Loads the scene with this build index, e.g. 1 for the start screen and 5 for game over.
    /// </summary>
    public void LoadSceneByIndex(int index)
    {
        Application.LoadLevel(index);
    }
}
