/*
 * Plays the death animation by setting the Animator bool "hit" on this object and on each direct
 * child. Start must run before Hit, and each child needs an Animator.
 */
using UnityEngine;

public class HitScript : MonoBehaviour {

    private Animator pAnim;

    // Use this for initialization
    void Start () {

        pAnim = GetComponent<Animator>();
	}
	
	public void Hit ()
    {

        print("Someone is dead");

        pAnim.SetBool("hit", true);

        foreach (Transform child in transform)
            child.GetComponent<Animator>().SetBool("hit", true);
    }
}
