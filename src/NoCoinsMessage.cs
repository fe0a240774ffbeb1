/*
 * Slides a message horizontally to targetPosVal and back to returnPosVal. Appearing blocks the
 * arcade button and slides out the volume, like and Google panels. Disappearing unblocks the
 * button. If the sequence type given on appear was 1, it also resets the level to the previous
 * save and calls GameController's MainMenuReturn half a second later.
 */
using UnityEngine;
using System.Collections;

public class NoCoinsMessage : MonoBehaviour {

	public static NoCoinsMessage ptr;

	public float returnPosVal;
	public float targetPosVal;
	public int m_sequenceType;

	/// <summary>
	/// This flag also sets the direction. It is false while sliding in and true while shown or
	/// sliding out, so each coroutine loops on its own value and ends by flipping it.
	/// </summary>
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

		m_sequenceType = sequenceType;

		targetReached = false;
		currPosVal = transform.localPosition.x;

		GameController.gameCntrlScr.isArcadeButtonBlocked = true;

		StartCoroutine("EnableAppear");
		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();
	}

	public void EnableDisappearMain () {

		// A slide in still under way stops, and the message slides away from where it is.
		StopCoroutine("EnableAppear");
		targetReached = true;
		StartCoroutine("EnableDisappear");
		GameController.gameCntrlScr.isArcadeButtonBlocked = false;

		reductionFactor = 0.1f;

		if (m_sequenceType == 1) {

			GameController.gameCntrlScr.Invoke ("MainMenuReturn", 0.5f);
			GameController.gameCntrlScr.ResetLevelToPreviousSave();

		}
	}


	IEnumerator EnableAppear () {

		while (!targetReached) {

			// MoveTowards returns the target exactly once it is within one step, so the equality
			// test can end the loop.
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
