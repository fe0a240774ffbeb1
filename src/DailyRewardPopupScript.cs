/*
 * Shows and hides a popup by moving it between an on-screen local position and one 3200 units
 * above. Showing also slides out the volume, like and Google widgets, hides the game texts and
 * title, and blocks the arcade button. Hiding restores the texts and title and unblocks the
 * button.
 */
using UnityEngine;
using System.Collections;

public class DailyRewardPopupScript : MonoBehaviour {

	public static DailyRewardPopupScript ptr;

	float currVal;
	float targetVal;

	Vector3 awayPos = new Vector3 (0f, 3200f, -193);
	Vector3 showPos = new Vector3 (0f, 0f, -193);

	void Awake(){
		ptr = this;
	}

	public void EnableAppearMain(){
		VolumeButtonScript.ptr.SlideOutMain ();
		LikeOptionsScript.ptr.SlideOutMain ();
		GoogleOptionsScript.ptr.SlideOutMain ();
		GameController.gameCntrlScr.isArcadeButtonBlocked = true;

		StartCoroutine ("EnableAppear");
	}

	public void EnableDisappearHelpMain(){
		GameController.gameCntrlScr.isArcadeButtonBlocked = false;
		StartCoroutine ("EnableDisappear");
	}

	/// <summary>
	/// All the work happens in the first step; the yield only ends the coroutine.
	/// </summary>
	IEnumerator EnableAppear(){
		transform.localPosition = showPos;
		GameTextsScript.ptr.SendAwayGameTexts ();
		RemoveTitleAndMainMenu ();
		yield return null;
	}

	IEnumerator EnableDisappear(){
		transform.localPosition = awayPos;
		GameTextsScript.ptr.BringBackGameTexts ();
		BringBackTitleAndMainMenu ();
		yield return null;
	}

	void RemoveTitleAndMainMenu(){
		GameController.gameCntrlScr.RemoveTitleAndMainMenu ();
	}

	void BringBackTitleAndMainMenu(){
		GameController.gameCntrlScr.BringbackTitleAndMainMenu ();
	}

}
