/*
 * Level picker. On start it makes sure the unlock count exists in PlayerPrefs (defaulting to 1),
 * reads it, and hides the lock cover on that many level buttons. Picking a level stores its number
 * in GameConstants.LevelCounter, which the Objective screen and level scripts read, then loads the
 * Objective scene. Escape and Back return to MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    public AudioSource click;
    public GameObject levels;
    /// <summary>
    /// Overwritten from PlayerPrefs in Start, so any Inspector value is replaced.
    /// </summary>
    public int LevelsUnlocked;

    void Start()
    {

        // On first launch the count is seeded with 1, so level 1 starts out playable.
        if (!PlayerPrefs.HasKey(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED))
        {
            PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
            print("UnlockPrefernce" + PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED));
        }

        // Looked up by name, so the scene needs an active object called "Levels" whose children
        // are the level buttons.
        levels = GameObject.Find("Levels");

        LevelsUnlocked = PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED);
        Debug.Log("Levels Unlocked " + LevelsUnlocked);

        // Hides child index 1 of the first LevelsUnlocked children. For example, with 3 unlocked,
        // children 0–2 lose that object and the rest keep it.
        for (var k = 0; k < levels.transform.GetChildCount() ; k++)
        {
            if (k < LevelsUnlocked)
            {
                levels.transform.GetChild(k).transform.GetChild(1).gameObject.SetActive(false);
            }
        }


    }

	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            btnClick();
            print("Escape Key Pressed and MainMenu Loaded");
            Application.LoadLevel("MainMenu");
        }
	}

    public void LevelSelectionButtonHandler(Button Btn)
    {
        if (Btn.tag == "Back")
        {
            btnClick();

            print("Back Button Pressed");
            Application.LoadLevel("MainMenu");
        }

          // Each tag sets LevelCounter to its level number. Levels 6 and 7 use the tags "Level6"
          // and "Level7" while the others use bare digits, so scene tags must match these exact
          // strings.
          if (Btn.tag == "1")
        {
            btnClick();
            GameConstants.LevelCounter = 1;
            print("Level1");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "2")
        {
            btnClick();
            GameConstants.LevelCounter = 2;
            print("Level2");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "3")
        {
            btnClick();
            GameConstants.LevelCounter = 3;
            print("Level3");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "4")
        {
            btnClick();
            GameConstants.LevelCounter = 4;
            print("Level4");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "5")
        {
            btnClick();
            GameConstants.LevelCounter = 5;
            print("Level5");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "Level6")
        {
            btnClick();
            GameConstants.LevelCounter = 6;
            print("6");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "Level7")
        {
            btnClick();
            GameConstants.LevelCounter = 7;
            print("7");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "8")
        {
            btnClick();
            GameConstants.LevelCounter = 8;
            print("Level8");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "9")
        {
            btnClick();
            GameConstants.LevelCounter = 9;
            print("Level9");
            Application.LoadLevel("Objective");
        }

        if (Btn.tag == "10")
        {
            btnClick();
            GameConstants.LevelCounter = 10;
            print("Level10");
            Application.LoadLevel("Objective");
         }

    }

    public void btnClick()
    {
        click.Play();
    }

}
