/*
 * Calls AdNetwork.hideAdmob in Awake and again in Start, so it runs twice.
 */
using UnityEngine;

public class GamePlayAds : MonoBehaviour
{
    void Awake()
    {
        AdNetwork.hideAdmob();
        Debug.Log("this");
    }
    void Start()
    {
        AdNetwork.hideAdmob();
    }
}
