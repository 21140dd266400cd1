/*
 * Spins the object each frame at speed degrees per second around every local axis whose flag is
 * set. When several flags are on, the rotations are applied one after another.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour {

    public float speed;

    public bool x;

    public bool y;

    public bool z;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (x)
        {
            // Scaling by deltaTime makes the turn rate independent of frame rate. For example,
            // speed 90 turns a quarter circle per second.
            transform.Rotate(speed * Time.deltaTime, 0, 0);
        }

        if (y)
        {
            transform.Rotate(0, speed * Time.deltaTime, 0);
        }

        if (z)
        {
            transform.Rotate(0, 0,  speed * Time.deltaTime);
        }
	
	}
}
