using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour {
     
	    ParticleSystem ps;
	    // Use this for initialization
	    void Start () {
		    ps = GetComponent<ParticleSystem>();
	    }
	
	    // Update is called once per frame
	    void Update () {
		    // Requires a ParticleSystem on the same object; IsAlive turns false once emission and
		    // all particles are done.
		    if(!ps.IsAlive ()) {
			    Destroy (gameObject);	
		    }
	    }
    }
