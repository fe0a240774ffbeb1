/*
 * Runs the opening splash. Start disables the main camera and the event system and starts a fade
 * that takes alpha from 1 to 0 over one second while the intro clip plays; after a four-second
 * hold it fades back to 1. It then starts Google Play sign-in, turns input back on and, a moment
 * later, switches cameras, starts the main fade-in, disables the splash camera and hides the cube
 * shop. alpha and targetAlpha are swapped between the fades so that each loop moves toward the
 * other end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class SceneFadeIn : MonoBehaviour
{
    public AudioClip ralnotorIntro;


    private float alpha = 1f;
    private float baseAlpha = 1f;

    private Renderer rend;
    private Color rendColor;

    private float targetAlpha;

    public bool enableMenu;

    private GameObject mainCam;
    private Vector3 camLoc;

    private GameObject eventSystemObj;


    // Start is called before the first frame update
    void Start()
    {
        rend = gameObject.GetComponent<Renderer>();
        // Changes go to sharedMaterial, so every renderer using this material fades together.
        rendColor = rend.sharedMaterial.color;

        // Fixed spot at which the intro clip is played.
        camLoc = new Vector3(-181.2f, 3.378906f, -16.06445f);

        StartCoroutine("FadeInScene");

        MainCamScript.ptr.DisableMainCamera();

        eventSystemObj = GameObject.FindGameObjectWithTag("EventSystem");
        eventSystemObj.SetActive(false);
    }




    IEnumerator FadeInScene()
    {

        if (GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(ralnotorIntro, camLoc, (1f));
        }



        // MoveTowards reaches targetAlpha, which starts at 0, exactly, so the inequality ends the
        // loop.
        while (alpha != 0f)
        {
            rendColor.a = alpha;
            rend.sharedMaterial.color = rendColor;
            alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);

            yield return null;
        }

        rendColor.a = 0f;
        alpha = 0f;
        targetAlpha = 1f;
        rend.sharedMaterial.color = rendColor;


        yield return new WaitForSeconds(4f);

        StartCoroutine("FadeOutScene");

    }



    IEnumerator FadeOutScene()
    {


        while (alpha != 1f)
        {
            rendColor.a = alpha;
            rend.sharedMaterial.color = rendColor;
            alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);

            yield return null;
        }

        targetAlpha = 0f;
        alpha = 1f;

        rendColor.a = 1f;
        rend.sharedMaterial.color = rendColor;



        GooglePlaySetup.ptr.GooglePlayAuth();

        eventSystemObj.SetActive(true);

        StartCoroutine("ChangeCamera");

    }




    IEnumerator ChangeCamera()
    {

        yield return new WaitForSeconds(.01f);

        MainCamScript.ptr.SetCurrentCamera();

        MainFadeIn.ptr.EnableMainFadeIn();

        SplashCamScript.ptr.DisableSplashCam();

        CubeBuyAndSelectScript.ptr.gameObject.SetActive(false);

    }



}
