using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision C)
    {
        // Touching any object tagged Boxes marks the level as failed.
        if (C.gameObject.tag == "Boxes")
        {
            GameConstants.isLevelFailed = true;
        }

    }
}
