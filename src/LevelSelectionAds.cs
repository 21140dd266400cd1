using UnityEngine;

public class LevelSelectionAds : MonoBehaviour {

	// Use this for initialization
    
    void OnEnable()
    {
        
    }
	// Update is called once per frame
	void Update () {
	    
	}
 
}
