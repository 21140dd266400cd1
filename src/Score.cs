/*
 * Scores an object passing through triggers tagged "Ring". Each exit hides the ring, adds a point,
 * shows it in two text fields, and brings the ring back after 15 seconds so it can score again.
 * The best score is kept in PlayerPrefs under "HighScore" and updated as soon as the current score
 * passes it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Score : MonoBehaviour 
{

    public static int yourScore;
    public static int  highScore;

    public Text scoreText;
    public Text highScoreText;

    public Text scoreTextGO;
    public Text highScoreTextGO;

    private float Timer = 15f;

    private string scoreString = string.Empty;
    private string highScoreString = string.Empty;

    private GameObject ring;
   
    void Start () 
    {

        // Seeds the key with 0 on first run so the read below has a defined starting value.
        if(!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
        }

         highScore = PlayerPrefs.GetInt("HighScore");

        highScoreString = highScore.ToString();
        highScoreText.text = highScoreString;
        highScoreTextGO.text = highScoreString;

    }

    void Update ()
    {
       
    }

    void OnTriggerExit(Collider C)
    {
        if(C.gameObject.tag == "Ring")
        {
            ring = C.gameObject;
            ring.SetActive(false);
            yourScore++;
            scoreString = yourScore.ToString();
            scoreText.text = scoreString;
            scoreTextGO.text = scoreString;

            // The ring is hidden rather than destroyed so this coroutine can reactivate it.
            // WaitForSeconds uses scaled time, so a pause lengthens the wait.
            StartCoroutine(ActiveTrueAfterDelay(ring, Timer));


            // Compares against the stored best. For example, stored 12 and yourScore 13 writes 13
            // and saves it immediately.
            if (yourScore > PlayerPrefs.GetInt("HighScore"))
            {
                highScore = yourScore;
                PlayerPrefs.SetInt("HighScore", highScore);
                PlayerPrefs.Save();

            }

            highScoreString = highScore.ToString();
            highScoreText.text = highScoreString;
            highScoreTextGO.text = highScoreString;
        }
    }

    IEnumerator ActiveTrueAfterDelay(GameObject ring, float delay)
    {
        yield return new WaitForSeconds(delay);
        print("ActiveFalse");
        ring.SetActive(true);

    }
}
