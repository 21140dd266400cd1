/*
 * Makes the object pulse. count grows by speed per second, and the target scale is the base scale
 * plus sin(count) on each axis, times transisitionState. The actual scale moves toward that target
 * by at most 10 units per second.
 */
using UnityEngine;

public class loopScale : MonoBehaviour {

public float speed;
public float count;
public Vector3 scale;
Transform thisTransform;
public float transisitionState = 1f;
// Use this for initialization
void Start () {
thisTransform = transform;
}

// Update is called once per frame
void Update () {
count+=speed * Time.deltaTime;
float sinTest = Mathf.Sin(count);
// For example, scale (1,1,1) with sin 0.5 and transisitionState 1 gives (1.5,1.5,1.5). A
// transisitionState of 0 shrinks the object toward zero.
Vector3 newScale = (scale+ new Vector3( sinTest, sinTest, sinTest)) * transisitionState;
thisTransform.localScale = Vector3.MoveTowards(thisTransform.localScale, newScale, Time.deltaTime*10f);
}
}
