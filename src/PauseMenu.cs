using UnityEngine;

public class PauseMenu : MonoBehaviour {

    // Turns the menu off before SceneAndURLLoader changes the scene.
    public void MenuOff()
    {
        gameObject.SetActive(false);
    }
}
