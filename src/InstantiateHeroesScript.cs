/*
 * Spawns the chosen male and female hero prefabs at fixed scene positions, each picked by an index
 * saved in the preferences.
 */
using UnityEngine;

public class InstantiateHeroesScript : MonoBehaviour {

    public GameObject[] romeos;
    public GameObject[] juliettas;

    // Use this for initialization
    void Start () {
        Vector3 rpos = new Vector3(-1.5f, -0.5f, 0f);
        Vector3 jpos = new Vector3(1.3f, 0.2f, 0f);

        // A missing key reads as 0, which picks the first array entry.
        int sHero = PlayerPrefs.GetInt("malehero_selected");
        Instantiate(romeos[sHero], rpos, Quaternion.identity);

        int jHero = PlayerPrefs.GetInt("femalehero_selected");
        Instantiate(juliettas[jHero], jpos, Quaternion.identity);
    }

    // Update is called once per frame
    void Update () {

    }
}
