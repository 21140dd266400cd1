using UnityEngine;

public class Logo : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start ()
    {
        GetComponent<GUITexture>().pixelInset = new Rect(0, 0, (Screen.width / 2.5f), (Screen.height / 4));
        // Moves on to the main menu after 10 seconds.
        Invoke("LoadMainMenu", 10);
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        GetComponent<GUITexture>().color = new Color(1, 1, 1, speed);
        // Speed doubles every frame, so alpha climbs quickly from its starting value; at 0 it
        // stays 0.
        speed = speed + speed;
	}

    void LoadMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
}
