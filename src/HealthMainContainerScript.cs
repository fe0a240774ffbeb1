/*
 * Shows the particles object for half a second each time EnableParticles is called, then hides it
 * from a coroutine; ptr points to the last instance awakened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthMainContainerScript : MonoBehaviour
{
    public static HealthMainContainerScript ptr;
	public GameObject particles;

    private void Awake()
    {
        ptr = this;
    }

    public void EnableParticles()
    {
		particles.SetActive(true);
        StartCoroutine("KillHealthBarParticles");
    }

	IEnumerator KillHealthBarParticles()
	{
		yield return new WaitForSeconds(0.5f);
		particles.SetActive(false);
		StopCoroutine("KillHealthBarParticles");
	}
}
