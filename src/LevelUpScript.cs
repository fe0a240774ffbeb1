/*
 * EnableEntry shows the object, slides it left to x 18 at 100 units per second and sets the
 * animator flag. LevelUpReturned clears the flag, slides it right to x 60, then deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelUpScript : MonoBehaviour {
	public static LevelUpScript selfPtr;
	Animator anim;

	void Awake()
	{
		anim = gameObject.GetComponent<Animator>();
		selfPtr = this;
	}

	// Use this for initialization
	void Start () {
		// Hidden at start; EnableEntry reactivates it before sliding in.
		gameObject.SetActive(false);
    }

	IEnumerator SlideInLevelUp()
	{
		Vector3 currPos = transform.localPosition;
		// Moves only while x is right of 18; starting at or left of 18, the object stays put.
		while (currPos.x > 18f)
		{
			currPos.x = Mathf.MoveTowards(currPos.x, 18f, Time.deltaTime * 100f);
			transform.localPosition = currPos;
			yield return null;
		}
		StopCoroutine("SlideInLevelUp");
	}

	IEnumerator SlideBackLevelUp()
	{
		Vector3 currPos = transform.localPosition;
		while (currPos.x < 60f)
		{
			currPos.x = Mathf.MoveTowards(currPos.x, 60f, Time.deltaTime * 100f);
			transform.localPosition = currPos;
			yield return null;
		}
		StopCoroutine("SlideBackLevelUp");
		gameObject.SetActive(false);
	}

	public void EnableEntry()
	{
		gameObject.SetActive(true);
		StartCoroutine("SlideInLevelUp");
		anim.SetBool("EnableLevelUpEntry", false);
		anim.SetBool("EnableLevelUpEntry", true);
	}


	void LevelUpReturned()
	{
		anim.SetBool("EnableLevelUpEntry", false);
		StartCoroutine("SlideBackLevelUp");
	}
}
