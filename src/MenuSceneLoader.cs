/*
 * Creates one instance of the menuUI prefab when it awakes and keeps it in m_Go.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour {
    public GameObject menuUI;
    GameObject m_Go;
    void Awake()
    {
        if (m_Go == null)
        {
            m_Go = (GameObject)Instantiate(menuUI);
        }
    }

}
