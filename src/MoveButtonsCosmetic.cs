/*
 * Moves this object vertically at 100 local units per second. BringUpMain shows it and moves it
 * first to tempVertPos, then to finalVertPos. SendAwayMain moves it to returnPos. Start hides the
 * object until BringUpMain is called.
 */
using UnityEngine;
using System.Collections;

public class MoveButtonsCosmetic : MonoBehaviour {

	public static MoveButtonsCosmetic ptr;

	public float tempVertPos;
	public float finalVertPos;
	public float returnPos;

	float currPos;

	bool finalPosReached;
	bool tempReached;

	void Awake () {

		ptr = this;
		// The y is read only here; after that the coroutines write the transform from currPos, so
		// a move made elsewhere is overridden on the next step.
		currPos = transform.localPosition.y;
	}

	void Start () {

		gameObject.SetActive(false);
	}

	public void BringUpMain () {

		finalPosReached = false;
		tempReached = false;
		gameObject.SetActive(true);
		StartCoroutine("BringUp");
	}

	public void SendAwayMain () {

		finalPosReached = false;
		tempReached = false;
		StartCoroutine("SendAway");
	}

	IEnumerator BringUp () {

		while (!finalPosReached) {

			currPos = Mathf.MoveTowards(currPos, tempVertPos, Time.deltaTime * 100);
			Vector3 currVec = new Vector3(transform.localPosition.x, currPos, transform.localPosition.z);
			transform.localPosition = currVec;

			if ((currPos == tempVertPos) && (!tempReached)) {
				
				// Once tempVertPos is replaced by finalVertPos, each later BringUp goes straight
				// to finalVertPos.
				tempVertPos = finalVertPos;
				tempReached = true;
			}

			if ((tempReached) && (currPos == finalVertPos)) {

				finalPosReached = true;
			}

			yield return null;
		}
	}

	IEnumerator SendAway () {

		while (!finalPosReached) {

			currPos = Mathf.MoveTowards(currPos, returnPos, Time.deltaTime * 100);
			Vector3 currVec = new Vector3(transform.localPosition.x, currPos, transform.localPosition.z);
			transform.localPosition = currVec;

			if (currPos == returnPos) {

				finalPosReached = true;
			}

			yield return null;

		}
	}
}
