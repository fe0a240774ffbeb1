/*
 * Opening shows the popup on screen. It also closes the volume, like and Google panels, blocks the
 * arcade button, stops the help slider's snapping, and hides the game texts, title and main menu.
 * Closing unblocks the button, moves the popup away and brings those texts and menus back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpPopupScript : MonoBehaviour {
	public static HelpPopupScript ptr;
	Vector3 awayPos = new Vector3(0f, 2000f , -193f);
	Vector3 showPos = new Vector3(0f, 0f, -193f);
	float currVal = 0f;
	float targetVal;

	// Use this for initialization
	void Awake () {
		ptr = this;
	}

	void Start()
	{
		gameObject.SetActive(false);
	}

	public void EnableAppearMain()
	{
		gameObject.SetActive(true);
		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
        GoogleOptionsScript.ptr.SlideOutMain();
		GameController.gameCntrlScr.isArcadeButtonBlocked = true;
		StartCoroutine("EnableAppear");
        HelpSlideScript.ptr.StopSnapToNearest();
	}

	public void EnableDisappearHelpMain()
	{
		GameController.gameCntrlScr.isArcadeButtonBlocked = false;
		StartCoroutine("EnableDisappear");
		// StartCoroutine runs EnableDisappear up to its first yield at once, so the popup moves
		// away and the menus return before this deactivation stops the coroutine.
		gameObject.SetActive(false);
	}

	IEnumerator EnableAppear()
	{
		transform.localPosition = showPos;
		GameTextsScript.ptr.SendAwayGameTexts();
		RemoveTitleAndMainMenu();
		yield return null;
	}

	IEnumerator EnableDisappear()
	{
		transform.localPosition = awayPos;
		GameTextsScript.ptr.BringBackGameTexts();
		BringBackTitleAndMainMenu();
		yield return null;
	}

	void RemoveTitleAndMainMenu()
	{
		GameController.gameCntrlScr.RemoveTitleAndMainMenu();
	}

	void BringBackTitleAndMainMenu()
	{
		GameController.gameCntrlScr.BringbackTitleAndMainMenu();
	}
}
