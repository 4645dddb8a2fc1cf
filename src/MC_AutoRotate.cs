/*
 * Spins its object each frame by rotation, in degrees per second, around world axes.
 */
using UnityEngine;

public class MC_AutoRotate : MonoBehaviour {

public	Vector3 rotation;

	void Update () {
		transform.Rotate (rotation * Time.deltaTime, Space.World);
	}
}
