/*
 * Spins and drifts a title object each frame, then deactivates it once it passes x = -18.
 */
using UnityEngine;

public class TitleObject : MonoBehaviour {
	Vector3 _rotateVec = new Vector3(0.5f,-3f,0f);
	Vector3 _moveVec = new Vector3(-1f,-0.1f,0.5f);

	void Update () {
		gameObject.transform.Rotate(_rotateVec * Time.deltaTime);
		gameObject.transform.Translate(_moveVec * Time.deltaTime);
		if(gameObject.transform.localPosition.x < -18f) {
			gameObject.SetActive(false);
		}
	}
}
