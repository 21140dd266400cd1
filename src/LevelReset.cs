using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData data)
	{
		// Reloads the current scene asynchronously when this UI element is clicked.
		Application.LoadLevelAsync(Application.loadedLevelName);
	}	
	// Update is called once per frame
	void Update () {
	}
}
