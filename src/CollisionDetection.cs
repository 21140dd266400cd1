using UnityEngine;

public class CollisionDetection : MonoBehaviour {

    public CollisionDetection()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter( Collision C)
    {
        if (C.gameObject.tag == "ColliderPlane")
        {
            Debug.Log("Collision");
            // Sets only the static completion flag; nothing here stops the level.
            GameConstants.isLevelCompleted = true;
        }

    }
}
