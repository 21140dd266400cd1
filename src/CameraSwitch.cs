using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    // Text component that holds the name of the Current Object
    public Text text;
    int m_CurrentActiveObject;


    void OnEnable()
    {
        // Ensures that the Text component always as the correct Current Object name
        text.text = objects[m_CurrentActiveObject].name;
    }


    public void NextCamera()
    {
        // Wraps back to zero past the last entry; with three objects, 2 goes to 0.
        int nextActiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
        for (int i = 0; i < objects.Length; i++)
        {
            
            // Only the chosen object stays active, so one camera runs at a time.
            objects[i].SetActive(i == nextActiveObject);
        }
        m_CurrentActiveObject = nextActiveObject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
