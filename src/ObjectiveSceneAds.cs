/*
 * Its Awake, OnEnable and Update callbacks all do nothing when invoked.
 */
using UnityEngine;

public class ObjectiveSceneAds : MonoBehaviour {

   
    void Awake()
    {
    }
    void OnEnable()
    {
    }
    void Update(){
    }
}
