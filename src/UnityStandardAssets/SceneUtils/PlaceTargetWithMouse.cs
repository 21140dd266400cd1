using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    /// <summary>
    /// Moves this object to the clicked surface point and can pass its transform to another object.
    /// </summary>
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;  // Adjust the value in the Inspector.


        // Update is called once per frame
        void Update()
        {
            // Make an empty game object on the surface of the collider that was hit by raycasting 
            // from a mouse click into the scene

            // On left mouse click...
            if (Input.GetMouseButtonDown(0))
            {
                // We need a ray shooting from the camera precisely through the location of the mouse.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;

                // Do the raycast and get hit data if something got hit...
                if (Physics.Raycast(ray, out hit))
                {
                    // Make sure you are not inside the collider
                    // (move out from the surface along the normal by the offset defined in surfaceOffset).
                    transform.position = hit.point + (hit.normal * surfaceOffset);

                    // Optionally inform some other game object of your position/transform.
                    if (setTargetOn != null)
                    {
                        // Uses SendMessage's default options, so a receiver with no SetTarget
                        // method makes Unity log an error.
                        setTargetOn.SendMessage("SetTarget", transform);
                    }
                }
            }
        }
    }
}
