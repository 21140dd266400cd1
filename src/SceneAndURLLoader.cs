/*
 * Gives UI callbacks a way to load a scene by name or open a URL.
 */
using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour {
    PauseMenu m_PauseMenu;
    void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        // Uses the PauseMenu cached in Awake, so Awake must have found one in the children.
        m_PauseMenu.MenuOff();
        Application.LoadLevel(sceneName);
    }
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
