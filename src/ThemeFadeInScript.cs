/*
 * Runs the handoff from splash to menu on this object's shared material. FadeInScene lowers alpha
 * from 1 to 0, waits two seconds, then chains FadeOutScene, which raises alpha back to 1.
 * FadeOutScene then calls GooglePlaySetup.ptr.GooglePlayAuth, re-enables the event system and
 * switches to the main camera and its fade. Each coroutine resets alpha and targetAlpha for the
 * next one, so they must run in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThemeFadeInScript : MonoBehaviour {

    private Renderer rend;
    private Color rendColor;
    /// <summary>
    /// Starts at 0, so FadeInScene moves alpha down first.
    /// </summary>
    private float targetAlpha;

    //Basically fades away the original splash text, and fades in the menu cam.

    private float alpha = 1f;
    private float baseAlpha = 1f;

    public bool enableMenu;

    GameObject mainCam;

    GameObject eventSystemObj;

    // Use this for initialization
    void Start ()
    {

        rend = gameObject.GetComponent<Renderer>();

        // The sharedMaterial is what gets changed, so every renderer using that material fades
        // along with this one.
        rendColor = rend.sharedMaterial.color;

        eventSystemObj = EventSystemMain.ptr.gameObject;

    }


    IEnumerator FadeInScene()
    {

        while(alpha != 0.0f)
        {
            rendColor.a = alpha;
            rend.sharedMaterial.color = rendColor;
            alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);
            yield return null;
        }

        rendColor.a = 0.0f;
        alpha = 0.0f;
        targetAlpha = 1.0f;
        rend.sharedMaterial.color = rendColor;


        yield return new WaitForSeconds(2.0f);

        StartCoroutine("FadeOutScene");

    }


    IEnumerator FadeOutScene()
    {

        while (alpha != 1.0f)
        {

            rendColor.a = alpha;
            rend.sharedMaterial.color = rendColor;
            alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);
            yield return null;
        }

        targetAlpha = 0.0f;
        alpha = 1.0f;
        rendColor.a = 1.0f;
        rend.sharedMaterial.color = rendColor;

        GooglePlaySetup.ptr.GooglePlayAuth();
        eventSystemObj.SetActive(true);
        StartCoroutine("ChangeCamera");


    }

    IEnumerator ChangeCamera()
    {
        yield return new WaitForSeconds(0.01f);
        MainCamScript.ptr.SetCurrentCamera();
        MainFadeIn.ptr.EnableMainFadeIn();
        SplashCamScript.ptr.DisableSplashCam();
    }
}
