/*
 * Shows and hides a full-screen popup by moving it between showPos and a spot 2000 units up,
 * keeping z at -193 in both. Opening closes the volume, like and Google options panels, hides the
 * game texts, title and main menu, and blocks the arcade button. Closing reverses these steps and
 * deactivates the object. Awake sets ptr before Start deactivates the object, so the popup stays
 * reachable while hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RalnotorPopupScript : MonoBehaviour {

	public static RalnotorPopupScript ptr;

	float currVal;
	float targetVal;
	Vector3 awayPos = new Vector3(0.0f, 2000.0f, -193.0f);
	Vector3 showPos = new Vector3(0.0f, 0.0f, -193.0f);

	void Awake(){
		ptr = this;
	}

	void Start(){
		gameObject.SetActive(false);
	}

	public void EnableAppearMain(){
		// The object has to be active before StartCoroutine, because Unity does not start
		// coroutines on an inactive GameObject.
		gameObject.SetActive(true);
		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();

		GameController.gameCntrlScr.isArcadeButtonBlocked = true;
		StartCoroutine("EnableAppear");
	}
	
	public void EnableDisappearHelpMain(){
		GameController.gameCntrlScr.isArcadeButtonBlocked = false;
		StartCoroutine("EnableDisappear");
	}

	IEnumerator EnableAppear(){
		transform.localPosition = showPos;
		GameTextsScript.ptr.SendAwayGameTexts();
		RemoveTitleAndMainMenu();
		yield return null;
	}

	IEnumerator EnableDisappear(){		
		transform.localPosition = awayPos;
		GameTextsScript.ptr.BringBackGameTexts();
		BringBackTitleAndMainMenu();
		// Deactivating here also ends this coroutine, after all the reversing steps have run.
		gameObject.SetActive(false);
		yield return null;
	}

	void RemoveTitleAndMainMenu(){
		GameController.gameCntrlScr.RemoveTitleAndMainMenu();
	}

	void BringBackTitleAndMainMenu(){
		GameController.gameCntrlScr.BringbackTitleAndMainMenu();
	}
}
