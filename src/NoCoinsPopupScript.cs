/*
 * Slides a popup horizontally in and out, like NoCoinsMessage, with extra UI coordination.
 * Appearing removes the title and main menu, slides out the option panels, disables buttons
 * through ButtonsGlobalScript and blocks the arcade button. Disappearing restores the default
 * text, re-enables buttons and unblocks the arcade button. For sequence type 1 it also resets the
 * level and schedules a main menu return. It brings the menu back unless training is in progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NoCoinsPopupScript : MonoBehaviour {

	public static NoCoinsPopupScript ptr;

	public float returnPosVal;
	public float targetPosVal;
	public int m_sequenceType;

	bool targetReached;
	float currPosVal;

	Transform quad;
	Vector3 targetScale;
	Vector3 maxScale;
	float currVal;
	float targetVal;
	float reductionFactor = 0.1f;
	int vibrationCount = 2;

	void Awake () {

		ptr = this;
	}

	void Start () {

		Reset();
	}

	void Reset () {

		targetReached = false;
		currPosVal = transform.localPosition.x;

	}

	public void EnableAppearMain (int sequenceType) {

		PlayOptionsScript.ptr.RemoveTitleAndMainMenu();
		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();

		m_sequenceType = sequenceType;

		targetReached = false;
		currPosVal = transform.localPosition.x;

		ButtonsGlobalScript.ptr.enableButtons = false;
		GameController.gameCntrlScr.isArcadeButtonBlocked = true;

		StartCoroutine("EnableAppear");
	}

	public void EnableDisappearMain () {

		// The message text must stay on the third child, because both this method and
		// ChangeTextToLevelSave reach it by index.
		Transform textChild = gameObject.transform.GetChild(2); // 2 is the child
		Text outText = textChild.gameObject.GetComponent<Text>();
		outText.text = "GET MORE COINS!";
		ButtonsGlobalScript.ptr.enableButtons = true;

		// A slide in still under way stops, and the popup slides away from where it is.
		StopCoroutine("EnableAppear");
		targetReached = true;
		StartCoroutine("EnableDisappear");
		GameController.gameCntrlScr.isArcadeButtonBlocked = false;

		reductionFactor = 0.1f;

		if (m_sequenceType == 1) {

			GameController.gameCntrlScr.Invoke ("MainMenuReturn", 0.5f);
			GameController.gameCntrlScr.ResetLevelToPreviousSave();
			// Clearing the type stops a later dismissal from repeating the main menu return and
			// level reset.
			m_sequenceType = 0;

		}

		if (!GameController.gameCntrlScr.inProgressTraining) {

			PlayOptionsScript.ptr.BringBackTitleAndMainMenu();
		}
	}

	/// <summary>
	/// Only the text changes here; a later EnableDisappearMain puts back "GET MORE COINS!".
	/// </summary>
	public void ChangeTextToLevelSave () {

		Transform textChild = gameObject.transform.GetChild(2); // 2 is the child
		Text outText = textChild.gameObject.GetComponent<Text>();

		outText.text = "SAVE PROGRESS?";

	}

	/// <summary>
	/// Forwards to ItemBuyEffectParentScript's EnableItemBuyEffectMain.
	/// </summary>
	public void ItemBuyEffectMain () {

		ItemBuyEffectParentScript.ptr.EnableItemBuyEffectMain();
	}


	IEnumerator EnableAppear () {

		while (!targetReached) {

			currPosVal = Mathf.MoveTowards(currPosVal, targetPosVal, Time.deltaTime * 10000);
			transform.localPosition = new Vector3(currPosVal, transform.localPosition.y, transform.localPosition.z);

			if (currPosVal == targetPosVal) {

				targetReached = true;
			}

			yield return null;
		}
	}

	IEnumerator EnableDisappear () {

		while (targetReached) {

			currPosVal = Mathf.MoveTowards(currPosVal, returnPosVal, Time.deltaTime * 10000);
			transform.localPosition = new Vector3(currPosVal, transform.localPosition.y, transform.localPosition.z);

			if (currPosVal == returnPosVal) {

				targetReached = false;
			}

			yield return null;
		}
	}

}
