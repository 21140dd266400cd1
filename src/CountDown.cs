/*
 * Runs the level time limit. Start picks the duration from GameConstants.LevelCounter, and Update
 * subtracts frame time, shows the rest as mm:ss and sets GameConstants.isLevelFailed at one second
 * or less. timer is static, so a LevelCounter outside 1 to 10 keeps the value left from before.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

    public static float timer = 100f;
    bool isZeroTimer;
    public UnityEngine.UI.Text textObj;
    void Start()
    {
        Debug.Log("LevelCounter" + GameConstants.LevelCounter);
        Time.timeScale = 1;
        isZeroTimer = false;
        // Level 1 gets 100 seconds, level 2 gets 120, then each level adds 10, up to 200 at level
        // 10.
        if (GameConstants.LevelCounter == 1)
        {
            timer = 100f;
        }
        if (GameConstants.LevelCounter == 2)
        {
            timer = 120f;
        }
        if (GameConstants.LevelCounter == 3)
        {
            timer = 130f;
        }
        if (GameConstants.LevelCounter == 4)
        {
            timer = 140f;
        }
        if (GameConstants.LevelCounter == 5)
        {
            timer = 150f;
        }
        if (GameConstants.LevelCounter == 6)
        {
            timer = 160f;
        }
        if (GameConstants.LevelCounter == 7)
        {
            timer = 170f;
        }
        if (GameConstants.LevelCounter == 8)
        {
            timer = 180f;
        }
        if (GameConstants.LevelCounter == 9)
        {
            timer = 190f;
        }
        if (GameConstants.LevelCounter == 10)
        {
            timer = 200f;
        }


    }
	void Update () {
        if (!isZeroTimer)
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
                // For example, 125.4 seconds gives "02" and "05", which are shown as 02:05.
                string minutes = Mathf.Floor(timer / 60).ToString("00");
                string seconds = Mathf.Floor(timer % 60).ToString("00");

                string timeText = string.Format("{0:00}:{1:00}", minutes, seconds);
                textObj.text = timeText;
            }
            // Failure fires at one second or less, not at zero, and isZeroTimer then stops all
            // later updates.
            if (timer <= 1.00)
            {
                GameConstants.isLevelFailed = true;
                isZeroTimer = true;
            }
        }
	}
}
