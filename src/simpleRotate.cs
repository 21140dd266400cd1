using UnityEngine;

public class simpleRotate : MonoBehaviour {

public Vector3 speedDir;
Transform thisTrans;
void Start () {
thisTrans = transform;
}

// Update is called once per frame
void Update () {


// speedDir holds degrees per second about each axis, applied every frame.
thisTrans.Rotate(speedDir*Time.deltaTime);

}
}
