// Stand-in for the car's physics controller, outside code that would outgrow its one caller:
// only the fields that VehicleGUI reads, which the host sets.
using UnityEngine;

public class VehicleControl : MonoBehaviour {

    public int currentGear;
    public float speed;
    public float motorRPM;
    public float powerShift;
}
