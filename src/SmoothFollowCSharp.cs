/*
 * Chase camera. After all Updates it eases its yaw and height toward the target's with
 * frame-rate-scaled damping. It then places itself distance units behind the target at that eased
 * yaw and height, and looks at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollowCSharp : MonoBehaviour {

	public GameObject tempObj;

	public Transform target;
	public float distance = 6.0f;
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


// Use this for initialization
void Start () {



}
/// <summary>
/// LateUpdate runs after the target has moved this frame, so the camera follows the final position.
/// </summary>
void LateUpdate () {
	if (!target)
		return;
	
	var wantedRotationAngle = target.eulerAngles.y;
	var wantedHeight = target.position.y + height;
	
	var currentRotationAngle = transform.eulerAngles.y;
	var currentHeight = transform.position.y;
	
	
	// Damping times deltaTime is the fraction closed each frame, for example 3 × 0.02 = 0.06 of
	// the remaining angle. LerpAngle turns the shorter way around 360°.
	currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
	
	currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
	
	var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
	
	
	transform.position = target.position;
	transform.position -= currentRotation * Vector3.forward * distance;
	
	// Only the height is eased separately, while x and z come directly from the target and the
	// eased yaw.
	transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
	
	transform.LookAt(target);
}}
