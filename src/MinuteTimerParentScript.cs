/*
 * Slides this object along its local x axis: BringInTimerAndStart hides the first child and moves
 * toward the parent's local x, and SendAwayTimerAndReset shows that child and moves back to
 * returnXVal. A static reference to the last awakened instance gives other scripts access.
 */
using UnityEngine;
using System.Collections;

public class MinuteTimerParentScript : MonoBehaviour {

	public static MinuteTimerParentScript ptr;

	public float returnXVal;

	// Use this for initialization
	void Awake () {

		ptr = this;
	}
	
	public void SendAwayTimerAndReset () {

		transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine("SendAwayTimer");
	}

	public void BringInTimerAndStart () {

		transform.GetChild(0).gameObject.SetActive(false);
		StartCoroutine("BringInTimer");
	}

	IEnumerator BringInTimer () {

		float currPos = transform.localPosition.x;
		float parentXLoc = transform.gameObject.transform.parent.transform.localPosition.x;

		while (currPos != parentXLoc) {
			// MoveTowards moves at most Time.deltaTime per frame, one local unit per second, and
			// returns the target exactly once in reach, which ends the equality loop.
			currPos = Mathf.MoveTowards(currPos, parentXLoc, Time.deltaTime);
			transform.localPosition = new Vector3(currPos, transform.localPosition.y, transform.localPosition.z);

			yield return null;

		}
	}

	IEnumerator SendAwayTimer () {

		float currPos = transform.localPosition.x;

		while (currPos != returnXVal) {
			currPos = Mathf.MoveTowards(currPos, returnXVal, Time.deltaTime);
			transform.localPosition = new Vector3(currPos, transform.localPosition.y, transform.localPosition.z);

			yield return null;

		}
	}
}
