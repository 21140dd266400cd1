/*
 * Tracks ten hit points for the object it sits on. A hard collision with an object tagged
 * "Objects" costs one point and vibrates the device. Reaching zero raises
 * GameConstants.isLevelFailed and refills health, and each frame the bar image is scaled to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour {

    private int health = 10;
    
	void Start () 
    {
        health = 10;
	}
	
	void Update () 
    {
        ScaleBar();
	}

    void OnCollisionEnter(Collision C)
    {
        print("HeathManager->" + C.relativeVelocity.magnitude);

        if (C.collider.gameObject.tag == "Objects")
        {
            // Only impacts with a relative speed above 2 count.
            if (C.relativeVelocity.magnitude > 2)
            {
                Handheld.Vibrate();

                health--;
                
                if (health == 0)
                {
                    GameConstants.isLevelFailed = true;
                    // Health is refilled at once, and GameController shows the fail popup after
                    // its delay.
                    health = 10;
                }
            }
        }
        
    }

    void ScaleBar()
    {
        if (healthBar != null)
        {
             Vector3 scaler =  healthBar.rectTransform.localScale;
             // Maps 0–10 to an x scale of 0–1. For example, 7 points left gives 0.7.
             scaler.x = health / 10f;
             healthBar.rectTransform.localScale = scaler;
        }
    }

    public Image healthBar;
}
