/*
 * Lifts the object 5 units when enabled and lets it rise toward 50 units above that at 3 units per
 * second. After 3 seconds it puts the object back at originalVal and deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FourXChildScript : MonoBehaviour {

    /// <summary>
    /// The resting y that StopGradualRise restores; no code here captures it, so it must be set
    /// from outside.
    /// </summary>
    public float originalVal;
    private float targetVal;
    private float currVal;

	void OnEnable () {
        currVal = transform.position.y + 5f;
        transform.position = new Vector3(transform.position.x, currVal, transform.position.z);
        targetVal = transform.position.y + 50f;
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
        while (true)
        {
            // After 3 seconds the rise has covered about 9 of its 50 units, so this stop, not the
            // target, ends it; deactivating the object also halts this loop.
            yield return new WaitForSeconds(3f);
            StopGradualRise();
            gameObject.SetActive(false);
        }
    }

    IEnumerator GradualRise()
    {
        while (currVal != targetVal)
        {
            currVal = Mathf.MoveTowards(currVal, targetVal, Time.deltaTime * 3);
            Vector3 newPos = new Vector3(transform.position.x, currVal, transform.position.z);
            transform.position = newPos;
            yield return null;
        }
    }
 
}
