/*
 * Drives a horizontal selection strip. Dragging with the mouse or touch slides it, and on release
 * it eases to the nearest slot and highlights that slot's cube and button. The cube for slot t is
 * child t, and its button is child t + itemsCountIndex. GetNearestGridIndex maps the current x to
 * a slot and is used both by snapping and by dragging. Snapping enlarges the slot's cube and
 * button and sets the explain text, while a drag of more than 60 pixels first retracts them. Input
 * is handled only while the parent's local y is above -490.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CubeBuyAndSelectMenuSlideScript : MonoBehaviour {

	/// <summary>
	/// Slot positions, given as distances from 0; the strip snaps to their negatives. The slots are
	/// 120 apart, except the last, which is 40 past 960.
	/// </summary>
	float[] gridPoints = { 0f, 120f, 240f, 360f, 480f, 600f, 720f, 840f, 960f, 1000f };

	Vector3 startPos;
	Vector3 direction;
	bool enableMovement;
	bool snapped;
	Transform parent;
	Vector3 mousePosition;
	RectTransform button;
	Vector2 targetButtonScale;
	Vector2 originalButtonScale;
	GameObject shield;
	bool currButtonEnlarged;

	float magnitude;
	// the slide current position needs to be a float, which then feeds into touch so that the x position while touching has to be relative to the current position rather than scratch. Solved
	float slideCurrentXVal;
	// for mobile support
	Vector2 touchStartPos;
	Vector2 touchDirection;
	Vector2 buttonDims;
	bool touchEnableMovement;

	/// <summary>
	/// Drags that raise x move the strip only while x is below leftWall. Drags that lower x move it
	/// only while |x| is below rightWall.
	/// </summary>
	public float leftWall, rightWall, stepInc;
	public int itemsCountIndex;

	// Use this for initialization
	void Start () {
		parent = this.transform.parent;
		button = this.transform.GetChild (itemsCountIndex).gameObject.GetComponent<RectTransform> ();
		targetButtonScale = new Vector2 (80, 40);
		originalButtonScale = new Vector2 (0, 0);
		Initialize ();
	}

	void OnEnable() {
		StartCoroutine ("SnapToNearest");
	}

	void OnDisable() {
		enableMovement = false;
		snapped = false;
		currButtonEnlarged = false;
	}

	/// <summary>
	/// Returns {negated grid value, index} for the first slot within 60 of |x|, with a distance of
	/// exactly 60 counting as a match. Example: x = -250 gives |250 - 240| = 10, so the result is
	/// {-240, 2}. Only the magnitude is compared, so x = +100 also snaps to -120. If no slot is in
	/// range, the result is {0, 10}.
	/// </summary>
	float[] GetNearestGridIndex() {
		float nearestVal = 0;
		float index = 0;
		for (index = 0; index < gridPoints.Length; index++) {
			float diff = Mathf.Abs (this.transform.localPosition.x) - gridPoints [(int)index];
			if (Mathf.Abs(diff) < 60) {
				nearestVal = gridPoints [(int)index];
				nearestVal *= -1;
				break;
			}
			if (Mathf.Abs(diff) == 60) {
				nearestVal = gridPoints [(int)index];
				nearestVal *= -1;
				break;
			}
		}
		float[] vals = new float[] { nearestVal, index };
		return vals;
	}

	IEnumerator EnableEnlargeButton(int buttonIndex) {
		currButtonEnlarged = false;
		RectTransform currButton = this.transform.GetChild (buttonIndex).gameObject.GetComponent<RectTransform> ();
		currButton.gameObject.SetActive (true);
		while (!currButtonEnlarged) {
			// Width and height move toward 80 x 40 at 900 units per second. MoveTowards lands
			// exactly on the target, so the width check ends the loop.
			Vector2 updatedScale = new Vector2 (Mathf.MoveTowards (currButton.rect.width, targetButtonScale.x, Time.deltaTime * 900), Mathf.MoveTowards (currButton.rect.height, targetButtonScale.y, Time.deltaTime * 900));
			Vector2 buttonPosition = new Vector2 (currButton.rect.x, currButton.rect.y);
			currButton.sizeDelta = updatedScale;
			if (currButton.rect.width == targetButtonScale.x) {
				currButtonEnlarged = true;
			}
			yield return null;
		}
	}

	IEnumerator SnapToNearest() {
		// have to enable the button corresponding to the grid index just closest that just snapped to nearest
		float[] vals = GetNearestGridIndex();
		float targetGridVal = vals [0];
		float t = vals[1];
		while (!snapped) {
			// Moves at 400 units per second. MoveTowards stops exactly on the target, so the
			// equality test is eventually met.
			this.transform.localPosition = new Vector3 (Mathf.MoveTowards (this.transform.localPosition.x, targetGridVal, Time.deltaTime * 400), this.transform.localPosition.y, this.transform.localPosition.z);
			if (this.transform.localPosition.x == targetGridVal) {
				snapped = true;
			}
			yield return null;
		}
		snapped = false;
		// enlarge cube
		Transform currCube = this.transform.GetChild ((int)t);
		SelectableCubeRotation cubeScr = currCube.gameObject.GetComponent<SelectableCubeRotation> ();
		if (!cubeScr.enlarged) {
			cubeScr.EnableFocusAnimMain ();
		}
		// get currButton
		Transform currButton = this.transform.GetChild ((int)t + itemsCountIndex);
		currButton.gameObject.SetActive (true);
		StartCoroutine("EnableEnlargeButton", (int)t + itemsCountIndex);

		// reassign
		int normIndex = Mathf.Abs (System.Convert.ToInt32(targetGridVal / 120));
		// get text that will explain the power-up that was just selected
		Transform explainTxt = ExplainText.ptr.gameObject.transform.GetChild(0);
		Text actualText = explainTxt.gameObject.GetComponent<Text> ();
		// normIndex is |target / 120|, rounded. For example, -240 gives 2, "Speedy Cube-zales!".
		// Slots 4 and above match no case and leave the text unchanged; -1000, for instance, gives
		// 8.
		switch (normIndex) {
		case 0:
			actualText.text = "Extra Life";
			break;
		case 1:
			actualText.text = "30 Second Shield";
			break;
		case 2:
			actualText.text = "Speedy Cube-zales!";
			break;
		case 3:
			actualText.text = "Tap to Spin";
			break;
		}
	}

	void Initialize() {
		StartCoroutine ("SnapToNearest");
	}

	// Update is called once per frame
	void Update () {

		if (parent.localPosition.y > -490) {

			if (Input.touchCount > 0) {
				Vector2 backDelta = Input.touches [0].deltaPosition;
				Touch touch = Input.GetTouch (0);
				switch (touch.phase) {
				case TouchPhase.Began:
					// The start x is saved so that the strip follows the finger relative to where
					// it was, not from zero.
					touchStartPos = touch.position;
					slideCurrentXVal = this.transform.localPosition.x;
					break;
				case TouchPhase.Moved:
					// Only half of the finger's offset is used. Once its length passes 60, the
					// slot under the current x has its cube retracted and its button collapsed to
					// zero size and hidden, and dragging is enabled.
					touchDirection = (touch.position - touchStartPos) * 0.5f;
					if (Mathf.Abs (touchDirection.magnitude) > 60) {
						// reset the nearest button
						float[] vals = GetNearestGridIndex ();
						Transform corrCube = this.transform.GetChild ((int)vals [1]);
						SelectableCubeRotation corrCubeScr = corrCube.gameObject.GetComponent<SelectableCubeRotation> ();
						if (corrCubeScr.enlarged) {
							corrCubeScr.EnableRetract ();
						}
						RectTransform children = this.transform.GetChild ((int)vals [1] + itemsCountIndex).gameObject.GetComponent<RectTransform>();
						children.sizeDelta = originalButtonScale;
						children.gameObject.SetActive(false);
						touchEnableMovement = true;
					}
					break;
				case TouchPhase.Ended:
					touchEnableMovement = false;
					// quick fix
					if (this.transform.position.y > -494) {
						StartCoroutine ("SnapToNearest");
					}
					break;
				}
				// A rightward offset over 60, or the left arrow key while touching, sets x to the
				// saved start plus the offset, as long as x is below leftWall. Once x is past
				// leftWall, snapping restarts. Example: a start of -240 with an offset of +100
				// gives -140.
				if ((touchDirection.x > 60 && touchEnableMovement) || Input.GetKey ("left")) {
					// left
					// go left
					if (this.transform.localPosition.x < leftWall) {
						this.transform.localPosition = new Vector3 (slideCurrentXVal + touchDirection.x, this.transform.localPosition.y, this.transform.localPosition.z);
					}
					if (this.transform.localPosition.x > leftWall) {
						StopCoroutine ("SnapToNearest");
						StartCoroutine ("SnapToNearest");
					}
				} else if ((touchDirection.x < -60 && touchEnableMovement) || Input.GetKey ("right")) {
					// go right
					if (Mathf.Abs (this.transform.localPosition.x) < rightWall) {
						// A leftward offset over 60, or the right arrow key, moves the strip in
						// the same way while |x| is below rightWall. No snap is started from this
						// branch.
						this.transform.localPosition = new Vector3 (slideCurrentXVal + touchDirection.x, this.transform.localPosition.y, this.transform.localPosition.z);
					}
				}
			}

			if (Input.GetMouseButtonDown (0)) {
				startPos = Input.mousePosition;
				enableMovement = true;
				slideCurrentXVal = this.transform.localPosition.x;
			}

			if (Input.GetMouseButtonUp (0)) {
				// Releasing the mouse stops dragging and snaps, under the same world y condition
				// of -494 that touch uses.
				enableMovement = false;
				// quick fix
				if (this.transform.position.y > -494) {
					StartCoroutine ("SnapToNearest");
				}
			}
			// Half of the mouse offset is applied below. Example: starting from -240, a 200-pixel
			// drag to the right gives -140. On release this snaps to -120, which is slot 1, "30
			// Second Shield".
			direction = Input.mousePosition - startPos;
			// While the pointer is more than 60 pixels from its start, this runs every frame. It
			// retracts and hides whichever slot lies under the current x as the strip passes over
			// it.
			if (enableMovement && startPos != Input.mousePosition && Mathf.Abs (direction.magnitude) > 60) {
				// reset the nearest button
				float[] vals = GetNearestGridIndex ();
				Transform corrCube = this.transform.GetChild ((int)vals [1]);
				SelectableCubeRotation corrCubeScr = corrCube.gameObject.GetComponent<SelectableCubeRotation> ();
				if (corrCubeScr.enlarged) {
					corrCubeScr.EnableRetract ();
				}
				RectTransform children = this.transform.GetChild ((int)vals [1] + itemsCountIndex).gameObject.GetComponent<RectTransform>();
				children.sizeDelta = originalButtonScale;
				children.gameObject.SetActive(false);
			}
			if (direction.x > 60 && enableMovement) {
				// go left
				if (this.transform.localPosition.x < leftWall) {
					this.transform.localPosition = new Vector3 (slideCurrentXVal + direction.x * 0.5f, this.transform.localPosition.y, this.transform.localPosition.z);
				}
				if (this.transform.localPosition.x > leftWall) {
					StopCoroutine ("SnapToNearest");
					StartCoroutine ("SnapToNearest");
				}
			} else if (direction.x < -60 && enableMovement) {
				if (Mathf.Abs (this.transform.localPosition.x) < rightWall) {
					this.transform.localPosition = new Vector3 (slideCurrentXVal + direction.x * 0.5f, this.transform.localPosition.y, this.transform.localPosition.z);
				}
				// go right
			}
		}
	}
}
