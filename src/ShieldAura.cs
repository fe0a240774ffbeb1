/*
 * Spins the shield aura about its local up axis at rotationSpeed degrees per second while the
 * object is enabled. OnEnable starts the coroutine and OnDisable stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//The following script is responsible for working the shield's visual aura.

public class ShieldAura : MonoBehaviour {

    public float rotationSpeed;
    bool rotateAura;

	void OnEnable ()
    {

        rotateAura = true;
        StartCoroutine("RotateAura");
    }


    void OnDisable()
    {
        StopCoroutine("RotateAura");
        rotateAura = false;
    }


    IEnumerator RotateAura()
    {

        while (rotateAura)
        {
            transform.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);

            yield return null;
        }
    }
}
