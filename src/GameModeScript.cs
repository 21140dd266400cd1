/*
 * Mode selection screen. Escape or Back return to MainMenu, Career opens LevelSelection, and Free
 * shows a loading image before loading FreeMode. Buttons dispatch on their tag, and each path
 * plays the click sound first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeScript : MonoBehaviour {

    public AudioSource click;
    public GameObject loadingImage;

	void Start () 
    {
	
	}
	
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            btnClick();
            print("Escape Key Pressed and GameModeSelection Loaded");
            Application.LoadLevel("MainMenu");
        }
	}

    public void GameModeButtonHandler(Button Btn)
    {
        if (Btn.tag == "Back")
        {
            btnClick();

            print("Back Button Pressed");
            Application.LoadLevel("MainMenu");
        }

        if (Btn.tag == "Career")
        {
            btnClick();

            print("Career Button Pressed");
            Application.LoadLevel("LevelSelection");
        }

        if (Btn.tag == "Free")
        {
            btnClick();

            print("Free Button Pressed");
            // The loading image is switched on just before the scene load is requested.
            showLoadingScreen();
            Application.LoadLevel("FreeMode");
        }
    }

    void showLoadingScreen()
    {
        loadingImage.SetActive(true);
        print("Loading Image on Screen");
    }

    public void btnClick()
    {
        click.Play();
    }

}
