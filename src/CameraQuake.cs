using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shakes the camera vertically; explosion shakes fade out and stop on their own, the usual shake
/// runs until StopShaking.
/// </summary>
public class CameraQuake : MonoBehaviour
{
    public static CameraQuake ptr;
    private Vector3 shakeVec;
    private Vector3 explosionShakeVec;
    private bool shakeStop = true;
    private bool explosionShakeStop = true;
    private bool coroutineEnabled;
    private bool explosionCoroutineEnabled;
    private float multiplier = 0.1f;
    private float explosionMultiplier = 0.1f;
    private void Awake()
    {
        ptr = this;
    }

    //______________________ BOMB EXPLOSION CAMERA SHAKE ______________________
    public void ExplosionShake()
    {
        explosionShakeStop = false;
        if (!explosionCoroutineEnabled)
        {
            explosionCoroutineEnabled = true;
            // The flag check means this runs only when no explosion shake is active; stopping
            // first keeps a single copy running.
            StopCoroutine("EnableExplosionShake");
            StartCoroutine("EnableExplosionShake");
        }
    }
    void StopExplosionShake()
    {
        explosionShakeStop = true;
        explosionCoroutineEnabled = false;
        //Cancel invoke anyway so other projects are not affected.
        CancelInvoke("StopExplosionShake");
    }
    IEnumerator EnableExplosionShake()
    {
        explosionShakeStop = false;
        // Ends the explosion shake after 2.5 seconds.
        Invoke("StopExplosionShake", 2.5f);
        explosionMultiplier = 0.1f;
        float lastOffset = 0;
        while (explosionShakeStop == false)
        {
            // The offset from the start height flips sign and shrinks 4% each frame: 0.2, then
            // -0.192, then 0.184. Each step moves by the change from the last offset, and the last
            // one is taken back at the end, so the camera ends where it started.
            explosionShakeVec = new Vector3(transform.position.x, transform.position.y + (explosionMultiplier * 2) - lastOffset, transform.position.z);
            transform.position = explosionShakeVec;
            lastOffset = explosionMultiplier * 2;
            explosionMultiplier *= -1f;
            explosionMultiplier *= 0.96f;
            yield return null;
        }
        transform.position = new Vector3(transform.position.x, transform.position.y - lastOffset, transform.position.z);
    }
    //______________________ BOMB EXPLOSION CAMERA SHAKE ______________________

    //______________________ USUAL CAMERA SHAKE ______________________
    public void ShakeItBaby()
    {
        shakeStop = false;
        if (!coroutineEnabled)
        {
            coroutineEnabled = true;
            StopCoroutine("EnableQuake");
            StartCoroutine("EnableQuake");
        }
    }
    public void StopShaking()
    {
        shakeStop = true;
        coroutineEnabled = false;
    }
    IEnumerator EnableQuake()
    {
        // Each step moves 0.1 up or down in turn, so after an odd number of steps the camera stays
        // 0.1 off its start.
        while (shakeStop == false)
        {
            shakeVec = new Vector3(transform.position.x, (transform.position.y + multiplier), transform.position.z);
            transform.position = shakeVec;
            multiplier *= -1f;
            yield return new WaitForSeconds(.05f);
        }
    }
    //______________________ USUAL CAMERA SHAKE ______________________
}
