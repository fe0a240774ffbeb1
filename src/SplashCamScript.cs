/*
 * Exposes the splash camera through ptr so other scripts can hide it.
 */
using UnityEngine;

public class SplashCamScript : MonoBehaviour {

    public static SplashCamScript ptr;

    void Awake()
    {
        ptr = this;
    }

	public void DisableSplashCam()
    {

        gameObject.SetActive(false);
    }
}
