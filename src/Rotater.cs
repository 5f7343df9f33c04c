using UnityEngine;

public class Rotater : MonoBehaviour {

    public Vector3 RotationPerSecond;
	
	// Update is called once per frame
	void Update () {
        // Scaling by deltaTime makes the speed degrees per second, independent of frame rate.
        transform.Rotate(RotationPerSecond * Time.deltaTime);
	}
}
