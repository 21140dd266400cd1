/*
 * After the first frame ends, it spawns the eventSystem prefab if no EventSystem exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour {
  public GameObject eventSystem;
 
  IEnumerator Start () {
    yield return new WaitForEndOfFrame();
    if(!FindObjectOfType<EventSystem>()) {
       Instantiate(eventSystem);
    }
  }
}
