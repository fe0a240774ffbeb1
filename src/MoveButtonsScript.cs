/*
 * Snaps this RectTransform's local y to targetVal or returnVal to show or hide it. SendButtonCall
 * maps indices 0 to 3 onto CubeRoll's RightPressed, LeftPressed, ForwardPressed and BackPressed.
 */
using UnityEngine;

public class MoveButtonsScript : MonoBehaviour {

	public static MoveButtonsScript ptr;

	public float returnVal;
	public float targetVal;


	void Awake () {

		ptr = this;
	}

	public void BringInTheMoveButtons () {

		gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, targetVal, gameObject.GetComponent<RectTransform>().localPosition.z);
		
	}

	public void SendAwayTheMoveButtons () {

		gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, returnVal, gameObject.GetComponent<RectTransform>().localPosition.z);
	}


	public void SendButtonCall (int buttonIndex) {

		// Presses are ignored unless GameController reports isMoveButtonRequired. Indices outside
		// 0 to 3 fall through every branch and do nothing.
		if (GameController.gameCntrlScr.isMoveButtonRequired) {

			if (buttonIndex == 0) {
				
				CubeRoll.ptr.RightPressed();
			}

			else if (buttonIndex == 1) {
				
				CubeRoll.ptr.LeftPressed();
			}

			else if (buttonIndex == 2) {
				
				CubeRoll.ptr.ForwardPressed();
			}

			else if (buttonIndex == 3) {
				
				CubeRoll.ptr.BackPressed();
			}
		}
	}
}
