/*
 * Tilts the object by a small offset from its starting rotation, driven by the device
 * accelerometer.
 */
using UnityEngine;

public class Parallaxer : MonoBehaviour {
	private Vector3 originalRot;
	private Vector3 tiltVec = new Vector3(0,0,0);
	private Vector3 targetRot = new Vector3(0,0,0);
	private Vector3 rot = new Vector3(0,0,0);
	public float sensitivity = 5f;	
	public float smoothSpeed = 1f;
	
	void Start () {
		originalRot = gameObject.transform.localEulerAngles;
	}

	void Update () {
		tiltVec = Input.acceleration;

		targetRot.x = 0f;
		targetRot.y = 0f;
		targetRot.z = 0f;

		// Forward tilt only counts when z is 0.2 or less, and sideways tilt has a dead zone of
		// ±0.1.
		if(tiltVec.z <= 0.2f) {
			targetRot.x = -tiltVec.z*2f;
		}

		if(tiltVec.x < -0.1f || tiltVec.x > 0.1f) {
			targetRot.y = -tiltVec.x*2f;
		}

		// Each frame closes 20% of the gap to the target, so smoothing depends on frame rate.
		rot.x += (targetRot.x - rot.x) * 0.2f;
		rot.y += (targetRot.y - rot.y) * 0.2f;

		gameObject.transform.localEulerAngles = originalRot + rot;
	}
}
