/*
 * Flashes a force-field object next to this collider when the player's large collider touches it.
 * Start caches the parent's renderer and the renderer of the parent's fifth child. Each trigger
 * entry restarts one coroutine, which places the field two units above this collider, lines it up
 * with the player along that edge, and ramps the field's alpha up and then down. Two further
 * coroutines fade the parent's renderer in or out by fixed alpha steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollideFadeIn : MonoBehaviour {
	Renderer rend;
	Color rendColor;
	float alpha;
	GameObject forceField;
	bool processing;
	float ffalpha;
	Renderer ffrend;
	Color ffrendColor;

	// Use this for initialization
	void Start() {
		// The parent must have at least five children, because child index 4 is used as the force
		// field.
		forceField = this.gameObject.transform.parent.GetChild (4).gameObject;
		rend = this.gameObject.transform.parent.gameObject.GetComponent<Renderer> ();
		rend.enabled = true;
		rendColor = rend.material.color;

		ffrend = forceField.GetComponent<Renderer> ();
		ffrend.enabled = true;
		ffrendColor = ffrend.material.color;
	}

	IEnumerator FadeIn() {
		// Alpha rises by 0.05 per frame while it is at most 1, so starting from 0 this takes 21
		// frames. FadeOut lowers alpha by 0.025 per frame instead.
		while (alpha <= 1f) {
			rendColor.a = alpha;
			rend.material.color = rendColor;
			alpha += 0.05f;
			yield return null;
		}
	}

	IEnumerator FadeOut() {
		while (alpha >= 0) {
			rendColor.a = alpha;
			rend.material.color = rendColor;
			alpha -= 0.025f;
			yield return null;
		}
	}

	IEnumerator FadeInAndPositionForceField(Collider col) {
		ffalpha = 0f;
		forceField.transform.position = this.gameObject.transform.position;
		forceField.transform.rotation = this.gameObject.transform.rotation;
		Vector3 dispVec = new Vector3 (forceField.transform.position.x, forceField.transform.position.y + 2f, forceField.transform.position.z);
		forceField.transform.position = dispVec;

		// Upper and lower colliders take x from the colliding object's parent, so the field moves
		// along that edge to match the player. Left and right colliders take z instead.
		if (this.gameObject.tag == "UpperCollider" || this.gameObject.tag == "LowerCollider") {
			Vector3 explicitDisplacement = new Vector3 (col.gameObject.transform.parent.position.x, dispVec.y, dispVec.z);
			forceField.transform.position = explicitDisplacement;
		}

		if (this.gameObject.tag == "RightCollider" || this.gameObject.tag == "LeftCollider") {
			Vector3 explicitDisplacement = new Vector3 (dispVec.x, dispVec.y, col.gameObject.transform.parent.position.z);
			forceField.transform.position = explicitDisplacement;
		}

		// The field shows alpha 0, 0.25, 0.5 and 0.75 on four frames, which leaves ffalpha at 1.
		// It then falls by 0.05 per frame. The last value applied in that loop is still above 0,
		// so the final assignment sets exactly 0.
		while (ffalpha <= 0.75f) {
			ffrendColor.a = ffalpha;
			ffrend.material.color = ffrendColor;
			ffalpha += 0.25f;
			yield return null;
		}
		while (ffalpha > 0) {
			ffrendColor.a = ffalpha;
			ffrend.material.color = ffrendColor;
			ffalpha -= 0.05f;
			yield return null;
		}
		ffrendColor.a = 0f;
		ffrend.material.color = ffrendColor;
	}

	void OnTriggerEnter(Collider col){
		ffrend.material.color = ffrendColor;

		if (col.gameObject.tag == "PlayerColliderLarge") {
			// Stopping the coroutine by name before starting it means a new touch restarts the
			// flash from alpha 0 at the new position, instead of running two flashes at once.
			StopCoroutine ("FadeInAndPositionForceField");
			StartCoroutine ("FadeInAndPositionForceField", col);
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "PlayerColliderLarge") {
		}
	}
}
