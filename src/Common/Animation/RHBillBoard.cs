/*
 * Turns the object every frame, after Update moves have run, to face the main camera's position.
 */
using UnityEngine;

public class RHBillBoard : MonoBehaviour {

	void LateUpdate () {
		transform.LookAt(Camera.main.transform.position);
	}
}
