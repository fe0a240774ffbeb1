/*
 * Plays a rise-and-fade effect on each enable: opacity is reset to 1 and height to originalY, then
 * a coroutine moves the object toward targetY at 15 units per second, optionally spins it about
 * world up, and lowers alpha by 0.04 per frame until alpha is no longer above 0, then deactivates
 * the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RingElevateScript : MonoBehaviour
{
    private Renderer rend;
    private Color rendColor;


    private float currY;

    public float targetY;
    public float originalY;
    public bool rotateOnRise;


    void OnEnable()
    {
        rend = gameObject.GetComponent<Renderer>();
        rendColor = rend.material.color;
        rendColor.a = 1f;
        rend.material.color = rendColor;
        currY = originalY;
        StartCoroutine("RiseAndDisappear");
    }


    IEnumerator RiseAndDisappear()
    {

        // Starting from 1, the 0.04 steps take about 25 frames, whatever the frame rate.
        while (rendColor.a > 0f)
        {

            currY = Mathf.MoveTowards(currY, targetY, Time.deltaTime * 15);

            transform.position = new Vector3(transform.position.x, currY, transform.position.z);


            if (rotateOnRise == true) { transform.Rotate(Vector3.up * Time.deltaTime * 200, Space.World); }

            rendColor.a -= 0.04f;
            rend.material.color = rendColor;


            yield return null;
        }

        gameObject.SetActive(false);


    }






}
