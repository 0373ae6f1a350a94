/*
 * Spins the object about its local z axis at rotateSpeed degrees per second and keeps its x and y
 * angles.
 */
using UnityEngine;

public class PlaneSpiral : MonoBehaviour {
	public float rotateSpeed;
	private float anglez;
	// Update is called once per frame
	void Update () {
		anglez = transform.localEulerAngles.z;
		anglez += rotateSpeed*Time.deltaTime;
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,anglez);
	}
}
