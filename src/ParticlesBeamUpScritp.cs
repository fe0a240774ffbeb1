using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deactivates its object two seconds after each enable.
/// </summary>
public class ParticlesBeamUpScritp : MonoBehaviour {

	void OnEnable () {

		StartCoroutine("DisableBeamUp");
	}

	IEnumerator DisableBeamUp () {

		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
		StopCoroutine("DisableBeamUp");
	}


}
