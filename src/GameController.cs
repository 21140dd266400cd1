/*
 * Runs the in-level flow. Each frame it polls Escape to pause, then checks the shared
 * GameConstants flags that other scripts raise when the player finishes or fails. A raised flag
 * starts a coroutine that clears the flag at once, waits two seconds, shows the matching popup,
 * plays its sound and freezes time with timeScale 0. On completion it also raises the saved unlock
 * count in PlayerPrefs when the level just played is the highest one unlocked. UI buttons route
 * through GamePlayButtonHandler, which dispatches on the clicked button's tag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public GameObject Car;
    public GameObject pausePopUp;
    public GameObject successPopUp;
    public GameObject failPopUp;
    public AudioSource SuccessPopUpSound;
    public AudioSource FailPopUpSound;
    public Texture2D cameraTexture;
    public AudioSource popUp, click;

	void Start () 
    {
	
	}
	
	void Update () 
    {

        // Escape does the same as the Pause button. timeScale 0 halts physics and scaled-time
        // waits, and isLevelPaused lets SoundManager silence the audio.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("Escape Key Pause PopUp Loaded");
            clickSound();
            print("Pause Button Pressed");
            Time.timeScale = 0;
            pausePopUp.SetActive(true);
            popUpSound();
            GameConstants.isLevelPaused = true;
        }

        // Both checks run every frame and do nothing until LevelComplete, RingsCollectionPerLevel
        // or HealthManager set the shared flags.
        LevelCompleted();
        LevelFailed();
	
	}

    void LevelCompleted()
    {
        if (GameConstants.isLevelCompleted == true)
        {
            StartCoroutine(WaitForLevelComplete(2));

            // Only raises the unlock count when the newest unlocked level was played. For example,
            // stored 3 with LevelCounter 3 becomes 4, while replaying level 1 leaves it at 3.
            // StartCoroutine runs the coroutine up to its first yield, which clears the flag, so
            // this check happens in a single frame.
            if (GameConstants.LevelCounter == PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED))
            {
                PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED) + 1);
            }
            
        }
    }

     void LevelFailed()
    {
        if (GameConstants.isLevelFailed == true)
        {
             StartCoroutine(WaitForLevelFail(2));  
        }
    }

     public void missionAccomplishedPopUpSound()
     {
         SuccessPopUpSound.Play();
     }

     public void missionFailedPopUpSound()
     {
         FailPopUpSound.Play();
     }

     IEnumerator WaitForLevelComplete(float waitTime)
     {
         print("In CoRoutine of LevelComplete");
         
         // The flag is cleared before the wait so the next Update does not start a second
         // coroutine during the two-second delay.
         GameConstants.isLevelCompleted = false;

         // WaitForSeconds counts scaled time, so pausing during the delay holds the popup back
         // until play resumes.
         yield return new WaitForSeconds(waitTime);
         successPopUp.SetActive(true);
         missionAccomplishedPopUpSound();
         // Time is frozen after the popup is shown, which stops the car. Resume and Home set
         // timeScale back to 1.
         Time.timeScale = 0;
         print(Time.time);

     }

     IEnumerator WaitForLevelFail(float waitTime)
     {
         print("In CoRoutine of LevelFailed");

         // Cleared first for the same reason as in WaitForLevelComplete, so LevelFailed does not
         // stack coroutines.
         GameConstants.isLevelFailed = false;

         yield return new WaitForSeconds(waitTime);
         print("This");
         failPopUp.SetActive(true);
         missionFailedPopUpSound();
         Time.timeScale = 0;
         print(Time.time);
         
     }

     public void clickSound()
     {
         click.Play();
     }

     public void popUpSound()
     {
         popUp.Play();
     }

     /// <summary>
     /// Each tag is tested by its own if. A button whose tag matches none of them only gets no
     /// action.
     /// </summary>
     public void GamePlayButtonHandler(Button Btn)
     {
         if (Btn.tag == "Pause")
         {
             clickSound();
             print("Pause Button Pressed");
             Time.timeScale = 0;
             pausePopUp.SetActive(true);
             popUpSound();
             GameConstants.isLevelPaused = true;
         }

         if (Btn.tag == "Resume")
         {
             clickSound();

             print("Resume Button Pressed");
             Time.timeScale = 1;
             pausePopUp.SetActive(false);

             GameConstants.isLevelPaused = false;
         }

         if (Btn.tag == "Next")
         {
             clickSound();

             print("Next Button Pressed");
             Application.LoadLevel("LevelSelection");
         }

         if (Btn.tag == "Home")
         {
             clickSound();

             print("Home Button Pressed");
             Time.timeScale = 1;
             Application.LoadLevel("MainMenu");
         }

         if (Btn.tag == "Retry")
         {
             clickSound();

             print("Restart Button Pressed");
             // Reloads the current scene by its build index.
             Application.LoadLevel(Application.loadedLevel);
         }

         if (Btn.tag == "Close")
         {
             clickSound();

             print("Close Button Pressed");
         }

         if (Btn.tag == "Reset")
         {
             clickSound();
             print("Close Button Pressed");
             // Lifts the car one unit and turns it to face along this controller object's forward
             // axis, not the car's own.
             Car.transform.position = Car.transform.position + Vector3.up;
             Car.transform.rotation = Quaternion.LookRotation(transform.forward);
         }


     }

}
