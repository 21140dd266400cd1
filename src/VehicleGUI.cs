/*
 * Each frame copies speed, gear, RPM and powerShift from the VehicleControl on this object into
 * speed and gear labels, a needle and a bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleGUI : MonoBehaviour {

	public Image tachometerNeedle;
	public Image barShiftGUI;
	public Text speedText; 
	public Text GearText;
	private int currentGear;

	
	private float thisAngle = -150;
	void Update () {
		var c = 	GetComponent<VehicleControl>(); 
		currentGear = c.currentGear;
		speedText.text = ((int) c.speed).ToString();

		if(currentGear>0 && c.speed > 1)
		{
			GearText.color = Color.green;
			GearText.text = currentGear.ToString();
		}
		else if(c.speed>1)
		{
			
			GearText.color = Color.red;
			GearText.text = "R";
		}
		else
		{
			GearText.color = Color.white;
			GearText.text = "N";
		}

		// For example, 3500 RPM gives 3500/20-175 = 0 degrees; the result is clamped to -180..90
		// and negated.
		thisAngle = c.motorRPM/20-175;
		thisAngle = Mathf.Clamp(thisAngle, -180, 90);
		tachometerNeedle.rectTransform.rotation = Quaternion.Euler(0, 0, -thisAngle);
		barShiftGUI.rectTransform.localScale = new Vector3(c.powerShift/100, 1, 1);
	}
}
