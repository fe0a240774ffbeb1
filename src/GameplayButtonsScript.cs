/*
 * Slides the gameplay button bar horizontally between targetXVal and returnTargetXval, using
 * coroutines that step with SmoothDamp once per frame. Both coroutines share the reachedTarget
 * flag. Slide-in runs only while the flag is false and sets it on arrival; slide-out runs only
 * while it is true and clears it. Calling a slide that has already finished therefore does
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplayButtonsScript : MonoBehaviour {

	bool reachedTarget;
	public static GameplayButtonsScript ptr;
	public float targetXVal;
	public float returnTargetXval;

	void Awake(){
		ptr = this;
	}

	public void SlideInGameplayButtonsMain(){
		StartCoroutine("SlideInGameplayButtons");
	}

	public void SlideOutGameplayButtonsMain(){
		StartCoroutine("SlideOutGameplayButtons");
	}

	IEnumerator SlideInGameplayButtons(){
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0.0f;
		float incVal = 1.0f;
		while(!reachedTarget){
			
			// The smooth time is three frame durations, so the speed follows the frame rate; at 60
			// fps it is about 0.05 seconds.
			xval = Mathf.SmoothDamp(xval, targetXVal, ref velocity, Time.deltaTime*3);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition= tempVec;
			// Within 0.01 of the target, the bar is snapped exactly onto it and the loop ends
			// after this frame.
			if(xval <= (targetXVal + 0.01f) && xval >= (targetXVal - 0.01f) || xval == targetXVal){
				tempVec = new Vector3(targetXVal, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				gameObject.transform.localPosition= tempVec;
				reachedTarget = true;
			}
			else{
				incVal++;
			}
			yield return null;
		}
	}

	IEnumerator SlideOutGameplayButtons(){
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0.0f;
		while(reachedTarget){
			
			xval = Mathf.SmoothDamp(xval, returnTargetXval, ref velocity, Time.deltaTime*3);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition= tempVec;
			// Unlike slide-in, this does not snap, so the bar can stop up to 0.01 away from
			// returnTargetXval.
			if(xval <= (returnTargetXval + 0.01f) && xval >= (returnTargetXval - 0.01f) || xval == returnTargetXval){
				reachedTarget = false;
			}

			yield return null;
		}
	}
}
