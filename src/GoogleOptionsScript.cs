/*
 * Toggles this options panel so it slides in or out horizontally, using per-frame SmoothDamp
 * coroutines and a shared reachedTarget flag. Opening it first asks the volume and like panels to
 * slide out. The toggle itself is blocked while ButtonsGlobalScript.enableButtons is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoogleOptionsScript : MonoBehaviour {

	public static GoogleOptionsScript ptr;

	public float targetXVal;
	public float returnTargetXval;

	bool reachedTarget;

	void Awake(){	
		ptr = this;
	}

	public void SlideInMain(){
		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
		// When buttons are disabled, the other panels still close, but this one neither opens nor
		// closes.
		if(ButtonsGlobalScript.ptr.enableButtons){
			if(!reachedTarget){
				StartCoroutine("SlideIn");
			}
			else{
				StartCoroutine("SlideOut");
			}

		}
		
		
	}
	public void SlideOutMain(){
		// Hides the reset-level popup on every call, even when this panel is already in.
		ResetLevelPopUp.ptr.EnableDisappearMain();
		if(reachedTarget){
			StartCoroutine("SlideOut");
		}
	}

	IEnumerator SlideIn(){
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0.0f;
		float incVal = 1.0f;
		while(!reachedTarget){
			
			xval = Mathf.SmoothDamp(xval, targetXVal, ref velocity, Time.deltaTime*3);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition= tempVec;
			// A 0.01 tolerance ends each slide; slide-in snaps exactly to targetXVal, while
			// slide-out stops wherever it crossed the tolerance.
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

	IEnumerator SlideOut(){
		float xval = gameObject.transform.localPosition.x;
		float velocity = 0.0f;
		while(reachedTarget){
			
			xval = Mathf.SmoothDamp(xval, returnTargetXval, ref velocity, Time.deltaTime*3);
			Vector3 tempVec = new Vector3(xval, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			gameObject.transform.localPosition= tempVec;
			if(xval <= (returnTargetXval + 0.01f) && xval >= (returnTargetXval - 0.01f) || xval == returnTargetXval){
				reachedTarget = false;
			}

			yield return null;
		}
	}



}
