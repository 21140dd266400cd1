/*
 * Its OnEnable and OnDisable callbacks are empty, so enabling or disabling does nothing.
 */
using UnityEngine;

public class PauseAdOnEnable : MonoBehaviour
{
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
}
