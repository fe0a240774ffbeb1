/*
 * Fades the first child's material alpha from its current value to 0 at 2 per second, taking half
 * a second from full alpha, and then hides the parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeLandEffectFade : MonoBehaviour {
	Renderer rend;
	Color rendColor;
	Transform child;
	Transform parent;

	void Awake() {
		parent = this.gameObject.transform.parent;
		child = this.gameObject.transform.GetChild (0);
		rend = child.gameObject.GetComponent<Renderer> ();
	}

	void OnEnable() {
		rendColor = rend.material.color;
		StartCoroutine ("EnableFade");
	}

	void OnDisable() {
		StopCoroutine ("EnableFade");
	}

	IEnumerator EnableFade() {
		while (rendColor.a > 0) {
			rendColor.a = Mathf.MoveTowards (rendColor.a, 0, Time.deltaTime * 2);
			rend.material.color = rendColor;
			if (rendColor.a == 0) {
				// Full alpha is restored before hiding, so the next activation starts opaque.
				// Hiding the parent disables this object, which stops the coroutine.
				rendColor.a = 1;
				rend.material.color = rendColor;
				parent.gameObject.SetActive (false);
			}
			yield return null;
		}
	}
}
