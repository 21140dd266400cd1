/*
 * Sits on each ring in a level. On start it sets the shared ring target from LevelCounter, where
 * level n needs n+1 rings, and displays it. When the player leaves the ring's trigger, it plays a
 * sound, hides the ring and its fire effect, counts the ring and lowers the remaining count. When
 * the remaining count reaches zero, it raises isLevelCompleted for GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class RingsCollectionPerLevel : MonoBehaviour {

    public AudioSource fireShoot;
    public GameObject fireRing;
    /// <summary>
    /// Static, so every ring instance shares one remaining count, and each ring's Start writes the
    /// same value for the level.
    /// </summary>
    public static int ringsTotal;

    public Text ringsCollectedText;
    public Text ringsTotalText;

    private string scoreString = string.Empty;
    private string highScoreString = string.Empty;

    /// <summary>
    /// Static and shared by all rings, and the collected text is rendered from it.
    /// </summary>
    public static int ringsCollected = 0;

	void Start () 
    {
        // For example, LevelCounter 4 gives ringsTotal 5. A LevelCounter outside 1–10 leaves
        // ringsTotal and its text unchanged.
        if (GameConstants.LevelCounter == 1)
        {
            ringsTotal = 2;
            ringsTotalText.text = ringsTotal.ToString();
        }

        if (GameConstants.LevelCounter == 2)
        {
            ringsTotal = 3;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 3)
        {
            ringsTotal = 4;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 4)
        {
            ringsTotal = 5;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 5)
        {
            ringsTotal = 6;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 6)
        {
            ringsTotal = 7;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 7)
        {
            ringsTotal = 8;
            ringsTotalText.text = ringsTotal.ToString(); 
        }

        if (GameConstants.LevelCounter == 8)
        {
            ringsTotal = 9;
            ringsTotalText.text = ringsTotal.ToString();
            
        }

        if (GameConstants.LevelCounter == 9)
        {
            ringsTotal = 10;
            ringsTotalText.text = ringsTotal.ToString();
        }

        if (GameConstants.LevelCounter == 10)
        {
            ringsTotal = 11;
            ringsTotalText.text = ringsTotal.ToString();
        }

	}
	
	void Update () {
		
	}

    /// <summary>
    /// Uses exit rather than enter, so a ring counts once the player has passed through its
    /// trigger.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        Debug.Log(" I am here in Ring ");
        if (C.gameObject.tag == "Player")
        {
            fireShoot.Play();

            // Deactivating this object stops its trigger callbacks, so each ring is counted at
            // most once.
            gameObject.SetActive(false);
            fireRing.SetActive(false);

            ringsCollected++;
            ringsCollectedText.text = ringsCollected.ToString();

            ringsTotal--;

            // The last ring completes the level. For example, with 3 in total the count goes
            // 3→2→1→0 on the third pass.
            if (ringsTotal == 0)
            {
                GameConstants.isLevelCompleted = true;
            }
        }
    }
}
