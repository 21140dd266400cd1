/*
 * Objective briefing screen shown between level selection and play. Start activates the one of ten
 * objective panels that matches GameConstants.LevelCounter. The Next button shows a loading image
 * and loads the scene named "Level" plus that number. Back and Escape return to LevelSelection. If
 * LevelCounter is outside 1–10, no panel is shown and Next loads nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour {

    public AudioSource click;

    /// <summary>
    /// Start only activates one of these and never deactivates any, so a panel left active in the
    /// scene stays visible alongside the chosen one.
    /// </summary>
    public GameObject Objective1;
    public GameObject Objective2;
    public GameObject Objective3;
    public GameObject Objective4;
    public GameObject Objective5;
    public GameObject Objective6;
    public GameObject Objective7;
    public GameObject Objective8;
    public GameObject Objective9;
    public GameObject Objective10;

    public GameObject loadingImage;
    
	void Start () 
    {

        // These are independent ifs, but only one can match because LevelCounter holds one value.
        // For example, LevelCounter 4 activates Objective4 alone.
        if(GameConstants.LevelCounter == 1)
        {
            Objective1.SetActive(true);
        }

        if (GameConstants.LevelCounter == 2)
        {
            Objective2.SetActive(true);
        }

        if (GameConstants.LevelCounter == 3)
        {
            Objective3.SetActive(true);
        }

        if (GameConstants.LevelCounter == 4)
        {
            Objective4.SetActive(true);
        }

        if (GameConstants.LevelCounter == 5)
        {
            Objective5.SetActive(true);
        }

        if (GameConstants.LevelCounter == 6)
        {
            Objective6.SetActive(true);
        }

        if (GameConstants.LevelCounter == 7)
        {
            Objective7.SetActive(true);
        }

        if (GameConstants.LevelCounter == 8)
        {
            Objective8.SetActive(true);
        }

        if (GameConstants.LevelCounter == 9)
        {
            Objective9.SetActive(true);
        }

        if (GameConstants.LevelCounter == 10)
        {
            Objective10.SetActive(true);
        }

	}
	
	void Update () 
    {

        // Escape goes back one step to LevelSelection, the same as Back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            btnClick();
            print("Escape Key Pressed and GameModeSelection Loaded");
            Application.LoadLevel("LevelSelection");
        }
	
	}

    public void ObjectiveButtonHandler(Button Btn)
    {
        if (Btn.tag == "Back")
        {
            btnClick();

            print("Back Button Pressed");
            Application.LoadLevel("LevelSelection");
        }

        if (Btn.tag == "Next")
        {
            btnClick();

            print("Back Button Pressed");

            // LevelCounter was set on the level selection screen before this scene loaded. The
            // scene name follows "Level" plus the counter, so 7 loads "Level7", and that scene
            // must be in the build list under exactly that name.
            if (GameConstants.LevelCounter == 1)
            {
                // The loading image is switched on before the scene load is requested.
                showLoadingScreen();
                Application.LoadLevel("Level1");
            }

            if (GameConstants.LevelCounter == 2)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level2");
            }

            if (GameConstants.LevelCounter == 3)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level3");
            }

            if (GameConstants.LevelCounter == 4)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level4");
            }

            if (GameConstants.LevelCounter == 5)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level5");
            }

            if (GameConstants.LevelCounter == 6)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level6");
            }

            if (GameConstants.LevelCounter == 7)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level7");
            }

            if (GameConstants.LevelCounter == 8)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level8");
            }

            if (GameConstants.LevelCounter == 9)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level9");
            }

            if (GameConstants.LevelCounter == 10)
            {
                btnClick();
                showLoadingScreen();
                Application.LoadLevel("Level10");
            }

        }
    }

    /// <summary>
    /// Activates the loading image object assigned in the Inspector. It stays up until the new
    /// scene replaces this one.
    /// </summary>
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
