/*
 * Floats an object upward for three seconds each time it is enabled, then puts it back at
 * originalVal height and hides it.
 */
using UnityEngine;
using System.Collections;

public class ThreeXChildScript : MonoBehaviour {

	public float originalVal;
	float targetVal;
	float currVal;

	void OnEnable()
	{
		currVal = transform.position.y + 5;
		transform.position = new Vector3(transform.position.x, currVal, transform.position.z);
		targetVal = transform.position.y + 50;
		StartCoroutine("GradualRise");
		StartCoroutine("Killer");
	}

	void StopGradualRise()
	{
		StopCoroutine("GradualRise");
		Vector3 newPos = new Vector3(transform.position.x, originalVal, transform.position.z);
		transform.position = newPos;
		gameObject.SetActive(false);
	}

	IEnumerator Killer()
	{
		while(true)
		{
			yield return new WaitForSeconds(3f);
			StopGradualRise();
			gameObject.SetActive(false);
		}
	}

	IEnumerator GradualRise()
	{
		while(currVal != targetVal)
		{
			// Rises 3 units per second, so in the three seconds before Killer fires it climbs
			// about 9 of the 50 units; deactivation ends both coroutines.
			currVal = Mathf.MoveTowards(currVal, targetVal, Time.deltaTime * 3f);
			Vector3 newPos = new Vector3(transform.position.x, currVal, transform.position.z);
			transform.position = newPos;
			yield return null;
		}

	}



}
