/*
 * Its Start and OnEnable callbacks do nothing when Unity invokes them.
 */
using UnityEngine;

public class ExitAdsOnEnable : MonoBehaviour
{

   

    void Start()
    {
        
    }

    void OnEnable()
    {
       
      
    }

}
