/*
 * Keeps the music and idle engine sounds playing during play. It stops both while the shared
 * complete, failed or paused flag is set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource GamePlay;
    public AudioSource CarIdle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if ((GameConstants.isLevelCompleted == true) || ( GameConstants.isLevelFailed == true) || ( GameConstants.isLevelPaused == true))
        {
            CarIdle.Stop();
            GamePlay.Stop();
        }

        else
        {
             // Checking isPlaying avoids restarting the clips every frame. Because Stop was used,
             // both start from the beginning after a resume.
             if (!GamePlay.isPlaying)
            {
                GamePlay.Play();
            }

            if (!CarIdle.isPlaying)
            {
                CarIdle.Play();

            }
        }
		
	}
}
