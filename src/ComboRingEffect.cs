/*
 * Shows a ring particle on CubeRoll.ptr for two seconds after each call to EnableRingEffectMain.
 * The call moves the first child to the cube and activates it. One coroutine keeps that child on
 * the cube every frame while particleEnabled is set. A second coroutine clears the flag and hides
 * the child after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboRingEffect : MonoBehaviour {

	public static ComboRingEffect ptr;
	List<Transform> kids = new List<Transform> ();
	bool allRingsDone = false;
	int childCount;
	bool particleEnabled;

	void Awake() {
		ptr = this;
	}

	void Start() {
		childCount = this.gameObject.transform.childCount;
		for (int p = 0; p < childCount; p++) {
			kids.Add (this.transform.GetChild (p));
		}
	}

	public void EnableRingEffectMain() {
		this.transform.GetChild (0).transform.position = CubeRoll.ptr.gameObject.transform.position;
		this.transform.GetChild (0).gameObject.SetActive (true);
		particleEnabled = true;
		// Restarting the timer means repeated calls keep the particle up until two seconds after
		// the latest call.
		StopCoroutine ("RingParticleKiller");
		StartCoroutine ("RingParticleKiller");
		StartCoroutine ("FollowingRings");
	}

	IEnumerator RingParticleKiller() {
		yield return new WaitForSeconds (2);
		this.transform.GetChild (0).gameObject.SetActive (false);
		particleEnabled = false;
		StopCoroutine ("RingParticleKiller");
	}

	IEnumerator FollowingRings() {
		while (particleEnabled) {
			this.transform.GetChild (0).transform.position = CubeRoll.ptr.gameObject.transform.position;
			yield return null;
		}
	}

	/// <summary>
	/// Activates one child every 0.1 seconds while keeping this object on the cube, and stops after
	/// the last child. It needs at least one child.
	/// </summary>
	IEnumerator EnableRingEffect() {
		int count = 0;
		while (!allRingsDone) {
			this.transform.position = CubeRoll.ptr.gameObject.transform.position;
			kids [count].gameObject.SetActive (true);
			if (count == kids.Count - 1) {
				allRingsDone = true;
			} else {
				count++;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}
}
