/*
 * Slides the volume panel between two local x positions and swaps its audio icon. reachedTarget
 * records which end it is at: SlideIn runs until it is set true at targetXVal, SlideOut until it
 * is cleared near returnTargetXval, so the flag both picks the direction and stops each loop.
 */
using UnityEngine;
using System.Collections;

public class VolumeButtonScript : MonoBehaviour {

	public static VolumeButtonScript ptr;
	public Transform secondChild;

	public float targetXVal;
	public float returnTargetXval;

	bool reachedTarget;

	int currAudioIcon;

	void Awake()
	{
		ptr = this;
		secondChild = this.gameObject.transform.GetChild(1);
	}

	public void ToggleAudioIcon()
	{
		// currAudioIcon starts at 0, so the first call hides the second child.
		if (currAudioIcon == 0)
		{
			currAudioIcon = 1;
			secondChild.gameObject.SetActive(false);
		}
		else
		{
			currAudioIcon = 0;
			secondChild.gameObject.SetActive(true);
		}
	}

	public void SlideInMain()
	{
		LikeOptionsScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();

			// Both slides are guarded by enableButtons; when it is false the panel stays put
			// though the other two panels still close.
			if(ButtonsGlobalScript.ptr.enableButtons)
		if (reachedTarget == false)
		{
			StartCoroutine ("SlideIn");
		} else
		{
			StartCoroutine ("SlideOut");
		}
	}

	public void SlideOutMain()
	{
		ResetLevelPopUp.ptr.EnableDisappearMain();
		if (reachedTarget == true)
		{
			StartCoroutine ("SlideOut");
		}

	}

	IEnumerator SlideIn()
	{
		float xval = this.gameObject.transform.localPosition.x;
		float velocity = 0f;

		while (reachedTarget == false)
		{


				// Smooth time is three frames' worth of deltaTime; the position counts as arrived
				// within 0.01 and is then snapped exactly.
				xval = Mathf.SmoothDamp (xval, targetXVal, ref velocity, (Time.deltaTime*3));
				Vector3 tempVec = new Vector3 (xval, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
				this.gameObject.transform.localPosition = tempVec;

				if ((xval <= (targetXVal + 0.01f)) && (xval >= (targetXVal - 0.01f)) || (xval == targetXVal))
				{
					tempVec = new Vector3 (targetXVal, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
					this.gameObject.transform.localPosition = tempVec;
					reachedTarget = true;
				}
				yield return null;

		}

	}

	IEnumerator SlideOut()
	{
		float xval = this.gameObject.transform.localPosition.x;
		float velocity = 0f;


		while (reachedTarget == true)
		{

			xval = Mathf.SmoothDamp (xval, returnTargetXval, ref velocity, (Time.deltaTime*3));
			Vector3 tempVec = new Vector3 (xval, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
			this.gameObject.transform.localPosition = tempVec;

			// No snap here, so the panel may rest up to 0.01 from returnTargetXval.
			if ((xval <= (returnTargetXval + 0.01f)) && (xval >= (returnTargetXval - 0.01f)) || (xval == returnTargetXval))
			{
				reachedTarget = false;
			}


			yield return null;

		}

	}

}
