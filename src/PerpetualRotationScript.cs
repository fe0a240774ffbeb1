using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After each enable, rotates this object every frame about one of six local axes chosen by
/// rotationVectorIndex, at rotationSpeed degrees per second.
/// </summary>
public class PerpetualRotationScript : MonoBehaviour {

	public int rotationVectorIndex;
	public float rotationSpeed;

	Vector3 rotVec;

	bool enableFocusAnim = true;

	void Awake () {

		// The index is read only in Awake, so later changes have no effect. Values outside 0 to 5
		// leave rotVec at Vector3.zero.
		switch (rotationVectorIndex) {

		case 0 :

			rotVec = Vector3.up;
			break;

		case 1 :

			rotVec = Vector3.down;
			break;

		case 2 :

			rotVec = Vector3.forward;
			break;

		case 3 :

			rotVec = Vector3.back;
			break;

		case 4 :

			rotVec = Vector3.right;
			break;

		case 5 :

			rotVec = Vector3.left;
			break;
		}
	}

	void OnEnable () {

		StartCoroutine("PerpetualRotation");
	}

	IEnumerator PerpetualRotation () {

		while (enableFocusAnim) {

			transform.Rotate(rotVec, Time.deltaTime * rotationSpeed);
			yield return null;
		}
	}


}
