/*
 * Main menu. Escape opens an exit confirmation popup. Tagged buttons either start play by loading
 * LevelSelection, open fixed store or social pages, or answer the exit popup. Yes closes the popup
 * and quits, and No only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

    public GameObject exitPopUp;
    public AudioSource popUp,click;

    
	void Start () 
    {
	
	}
	
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            clickSound();
            print("Escape Key Pressed");
            popUpSound();
            // Escape only shows the popup, and quitting waits for the Yes button.
            exitPopUp.SetActive(true);
        }
	}

    public void clickSound()
    {
        click.Play();
    }

    public void popUpSound()
    {
        popUp.Play();
    }

    public void MainMenuButtonHandler(Button Btn)
    {
        if (Btn.tag == "Play")
        {
            clickSound();
            print("Play Button Pressed");
            
            Application.LoadLevel("LevelSelection");
        }

        // Each link button opens a hard-coded address through Application.OpenURL, which hands it
        // to the platform's browser or store app.
        if (Btn.tag == "MoreApps")
        {
            clickSound();
            print("More Apps Button Pressed");
            Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
        }

        if (Btn.tag == "RateUs")
        {
            clickSound();
            print("RateUs Button Pressed");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
        }

        if (Btn.tag == "Google")
        {
            clickSound();
            print("Google Button Pressed");
            Application.OpenURL("https://plus.google.com/000000000000000000000");
        }

        if (Btn.tag == "Facebook")
        {
            clickSound();
            print("Facebook Button Pressed");
            Application.OpenURL("https://www.facebook.com/examplestudio");
        }

        if (Btn.tag == "Yes")
        {
            clickSound();
            print("Yes Button Pressed");

            exitPopUp.SetActive(false);
            // Application.Quit is ignored inside the Unity editor, so this ends only a built
            // player.
            Application.Quit();
        }

        if (Btn.tag == "No")
        {
            clickSound();
            print("No Button Pressed");

            exitPopUp.SetActive(false);

        }
    }

    /// <summary>
    /// Public so a UI event can call it with an address configured on the button itself.
    /// </summary>
    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
}
