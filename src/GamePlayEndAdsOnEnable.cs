/*
 * Loads the ad network in Awake, then calls showAdMob and showAdMobInterstitial on every enable.
 */
using UnityEngine;

public class GamePlayEndAdsOnEnable : MonoBehaviour {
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
