/*
 * Moves the character leftward on each physics step, lifts it while a jump is held between
 * JulietJump and JumpStop, and wraps or clamps its position in Update. The jump flag sets the
 * "jjump" animator bool on the object and on every direct child, so each child needs an Animator.
 */
using UnityEngine;

//handle movement of Juliet character
public class JulietScript : MonoBehaviour {

    public float speed = -0.8f;
    public float jumpPower = 2f;
    public float ybound = 1f;
    public float xbound = 1.8f;
    private Rigidbody2D rb2d;
    private Animator pAnim;
    private bool trigger;

    // Use this for initialization
    void Start () {
        rb2d = GetComponent<Rigidbody2D>();
        pAnim = GetComponent<Animator>();
        trigger = false;
    }

    private void Update()
    {
        //keep Juliet in bounds when the object falls and loops
        if(transform.position.y <= -ybound)
        {
            // Below -ybound it reappears at ybound+0.25, which is 1.25 by default.
            transform.position = new Vector2(transform.position.x, ybound+0.25f);
        }
        if (transform.position.x <= -xbound)
        {
            // Past the left edge it wraps to the right edge, while the check below only clamps an
            // overshoot on the right.
            transform.position = new Vector2(xbound, transform.position.y);
        }
        if (transform.position.x >= xbound+0.05f)
        {
            transform.position = new Vector2(xbound, transform.position.y);
        }

    }


    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s the default speed of
        // -0.8 moves -0.016 units per step.
        float moveHorizontal = speed * Time.deltaTime;
        if (trigger)
        {
            JulietJump();
        }
        else
        {
            pAnim.SetBool("jjump", false);
            foreach (Transform child in transform)
            {
                child.GetComponent<Animator>().SetBool("jjump", false);
            }
        }
        rb2d.transform.Translate(moveHorizontal, 0, 0);
    }

    public void JulietJump()
    {
        trigger = true;
        pAnim.SetBool("jjump", true);
        foreach (Transform child in transform)
        {
            child.GetComponent<Animator>().SetBool("jjump", true);
        }
        float moveVertical = jumpPower * Time.deltaTime;
        rb2d.transform.Translate(0, moveVertical, 0);
    }

    public void JumpStop()
    {
        trigger = false;
    }

}
