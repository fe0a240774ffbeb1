/*
 * Sets the object's local x to zero on start, keeping y and z.
 */
using UnityEngine;

public class DownButtonScript : MonoBehaviour {

	float xLoc;

	void Start () {
		xLoc = 0f;

		Vector3 tmp = new Vector3 (xLoc, transform.localPosition.y, transform.localPosition.z);
		transform.localPosition = tmp;
	}
}
