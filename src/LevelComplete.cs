/*
 * Trigger volume that raises GameConstants.isLevelCompleted when an object tagged "Player" enters
 * it, and GameController reacts to that flag.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider C)
    {
        Debug.Log("This");
        if (C.gameObject.tag == "Player")
        {
            GameConstants.isLevelCompleted = true;
            Debug.Log("That");
        }
    }
}
