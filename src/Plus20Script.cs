/*
 * Plays a floating coin reward. Each enable plays a sound, resets opacity to 1 and height to
 * returnVal, and starts a coroutine that raises the object toward targetVal while fading the coin
 * renderer and the text together. On arrival the coroutine deactivates the object through Kill.
 * ReachedTargetOverride ends the loop after its current pass without hiding anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Plus20Script : MonoBehaviour
{

    public static Plus20Script ptr;

    public AudioClip kaching;


    private Renderer coinRend;
    private Color coinCol;

    public float targetVal;
    public float returnVal;

    private float currVal;

    private bool reachedTarget;


    private Text coinText;

    List<Transform> kids = new List<Transform>();


    private void Awake()
    {
        ptr = this;

    }


    void OnEnable()
    {
        StopCoroutine("EnableRiseAndFade");

        kids.Add(gameObject.transform.GetChild(0));
        kids.Add(gameObject.transform.GetChild(1));


        // Index 1 is the second child, which holds the coin renderer; index 0 is the first child,
        // which holds the Text.
        coinRend = kids[1].gameObject.GetComponent<Renderer>();

        reachedTarget = false;


        currVal = returnVal;


        coinCol = coinRend.material.color;

        coinText = kids[0].gameObject.GetComponent<Text>();






        coinCol.a = 1f;
        coinRend.material.color = coinCol;
        coinText.color = coinCol;


        if (GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(kaching, Camera.main.transform.position, (1f));
        }

        StartCoroutine("EnableRiseAndFade");

    }



    public void Kill()
    {
        StopCoroutine("EnableRiseAndFade");
        gameObject.SetActive(false);
    }




    public void ReachedTargetOverride()
    {

        reachedTarget = true;



    }




    IEnumerator EnableRiseAndFade()
    {

        while (reachedTarget == false)
        {


            // Rises at 50 units per second; alpha falls 0.01 per frame, so it is gone after 100
            // frames regardless of frame rate.
            currVal = Mathf.MoveTowards(currVal, targetVal, Time.deltaTime * 50);



            transform.localPosition = new Vector3(transform.localPosition.x, currVal, transform.localPosition.z);

            coinCol.a -= 0.01f;
            coinRend.material.color = coinCol;
            coinText.color = coinCol;


            // MoveTowards returns the target exactly once it is in reach, so this equality test
            // ends the loop.
            if (currVal == targetVal)
            {
                reachedTarget = true;
                Kill();

            }


            yield return null;
        }



    }
}
