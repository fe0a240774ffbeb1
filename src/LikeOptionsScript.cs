/*
 * Slides a panel between returnTargetXval and targetXVal, with reachedTarget set while it rests at
 * targetXVal. SlideInMain first closes the volume and Google panels, then toggles this panel if
 * buttons are enabled. SlideOutMain hides the reset-level popup and closes this panel if it is
 * out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LikeOptionsScript : MonoBehaviour {
	public static LikeOptionsScript ptr;
	public float targetXVal;
	public float returnTargetXval;
	bool reachedTarget;

	// Use this for initialization
	void Awake () {
		ptr = this;
	}

	public void SlideInMain()
	{
		VolumeButtonScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();
		if (ButtonsGlobalScript.ptr.enableButtons)
		{
			// When not at targetXVal it slides in, otherwise it slides out.
			if (!reachedTarget)
			{
				StartCoroutine("SlideIn");
			}
			else
			{	
				StartCoroutine("SlideOut");
			}
		}
	}

	public void SlideOutMain()
	{
		ResetLevelPopUp.ptr.EnableDisappearMain();
		if (reachedTarget)
		{
			StartCoroutine("SlideOut");
		}
	}

	IEnumerator SlideIn()
	{
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0f;
		float incVal = 1;
		while (!reachedTarget)
		{
			// The smooth time is three frames long, so each frame closes much of the gap; within
			// 0.01 the position is set exactly to targetXVal.
			xval = Mathf.SmoothDamp(xval, targetXVal, ref velocity, Time.deltaTime * 3f);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition = tempVec;
			if ((xval <= targetXVal + 0.01f && xval >= targetXVal - 0.01f) || xval == targetXVal)
			{
				tempVec = new Vector3(targetXVal, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				gameObject.transform.localPosition = tempVec;
				reachedTarget = true;
			}
			else
			{
				incVal ++;
			}
			yield return null;
		}
	}
	IEnumerator SlideOut()
	{
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0f;
		// Stops within 0.01 of returnTargetXval, leaving the last damped x without snapping.
		while (reachedTarget)
		{
			xval = Mathf.SmoothDamp(xval, returnTargetXval, ref velocity, Time.deltaTime * 3f);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition = tempVec;
			if ((xval <= returnTargetXval + 0.01f && xval >= returnTargetXval - 0.01f ) || xval == returnTargetXval)
			{
				reachedTarget = false;
			}
			yield return null;
		}
	}
}
