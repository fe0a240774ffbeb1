/*
 * Keeps a shadow under its parent: while the object is enabled, each frame copies the parent's x
 * and z at ground height 0 and applies a fixed rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShadow : MonoBehaviour
{
    
    void OnEnable()
    {
        // Disabling stops the coroutine, so each enable starts one new loop.
        StartCoroutine("ProcessShadowTransform");
    }


    IEnumerator ProcessShadowTransform()
    {
        while (true)
        {
            transform.position = new Vector3(transform.parent.gameObject.transform.position.x, 0f, transform.parent.gameObject.transform.position.z);
            transform.rotation = new Quaternion(1f, 0f, 0f, 1f);
            yield return null;
        }
    }
    
}
