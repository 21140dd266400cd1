/*
 * Loads the ad network in Awake and calls showAdMob and showAdMobInterstitial each time it is
 * enabled.
 */
using UnityEngine;

public class MainMenuAds : MonoBehaviour {

    void Awake()
    {
        AdNetwork.loadAdNetwork();
    }
    void OnEnable()
    {
        AdNetwork.showAdMob();
        AdNetwork.showAdMobInterstitial();
    }
    void Update(){
    }
}
