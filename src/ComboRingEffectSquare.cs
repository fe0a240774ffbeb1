/*
 * Reveals the child rings one by one, 0.1 seconds apart, and leaves them all active. While doing
 * so it keeps this object on CubeRoll.ptr's position. The children are listed once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboRingEffectSquare : MonoBehaviour {

	public static ComboRingEffectSquare ptr;
	List<Transform> kids = new List<Transform>();
	bool allRingsDone = false;
	int childCount;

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
		this.transform.position = CubeRoll.ptr.gameObject.transform.position;
		// The flag is cleared here so that a new call runs the whole sequence again. With three
		// children, the last one appears 0.2 seconds after the call. The object needs at least one
		// child.
		allRingsDone = false;
		StartCoroutine ("EnableRingEffect");
	}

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
