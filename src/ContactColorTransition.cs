/*
 * When the player's large collider enters, blends this renderer's colour toward transitionColor in
 * steps 0.05 seconds apart, then back toward actualColor at one step per frame. The processing
 * flag blocks a new run until both phases have finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContactColorTransition : MonoBehaviour {
	public Color transitionColor;
	public Color actualColor;
	Color objColor;
	Color lerpedColor;
	Renderer rend;
	GameObject player;
	float transFactor;
	float val;
	bool processing;

	void Start() {
		rend = gameObject.GetComponent<Renderer> ();
	}

	IEnumerator ColorTransition() {
		val = 0;
		while (transFactor <= 1f) {
			// Each step lerps from the current colour with a growing val, so the change compounds
			// and reaches the target once val hits 1. Lerp clamps any larger value to 1.
			lerpedColor = Color.Lerp (rend.material.color, transitionColor, val);
			rend.material.color = lerpedColor;
			transFactor += 0.1f;
			val += 0.1f;
			yield return new WaitForSeconds (0.05f);
		}
		val = 0;
		transFactor = 1;
		while (transFactor >= 0) {
			lerpedColor = Color.Lerp (rend.material.color, actualColor, val);
			rend.material.color = lerpedColor;
			transFactor -= 0.1f;
			val += 0.1f;
			yield return null;
		}
		processing = false;
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "PlayerColliderLarge" && !processing) {
			processing = true;
			StartCoroutine ("ColorTransition");
		}
	}
}
