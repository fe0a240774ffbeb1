/*
 * Every frame, SmoothDamp bobs this object's world y. It rises toward elvHgt until y reaches 0.55,
 * then sinks toward 0.2 until y is between 0.15 and 0.25, and repeats. Each enable restarts the
 * rise.
 */
using UnityEngine;

public class ParentPlateScript : MonoBehaviour {

	float yVelocity = 0;
	bool topTargetReached = false;

	float elvHgt = 1f;

	/// <summary>
	/// The damping time in seconds.
	/// </summary>
	float smoothTime = 1f;

	bool floatingEnabled = true;

	void OnEnable () {

		topTargetReached = false;
		floatingEnabled = true;
	}

	void FloatPlates () {
		
		if (transform.position.y >= 0.55f) {

			topTargetReached = true;
		}

		if (topTargetReached) {

			// Both phases share yVelocity, so the speed carries over at each turn.
			float newY = Mathf.SmoothDamp(transform.position.y, 0.2f, ref yVelocity, smoothTime);
			transform.position = new Vector3(transform.position.x, newY, transform.position.z);

			if (transform.position.y <= 0.25f) {
				if (transform.position.y >= 0.15f) {

					topTargetReached = false;
				}
			}

		} else {
			
			float newY2 = Mathf.SmoothDamp(transform.position.y, elvHgt, ref yVelocity, smoothTime);
			transform.position = new Vector3(transform.position.x, newY2, transform.position.z);
		}

	}

	void Update () {

		FloatPlates();
	}
}
