/*
 * Spawns a ripple under the platform about every two seconds of wall-clock time while the game is
 * unpaused. A coroutine polls System.DateTime.Now each frame and counts changes in the seconds
 * field. At two changes it takes an object from the ObjectPooler, places it verticalLocation above
 * PlatformScript's position at scale 0.85 and activates it. Pausing ends the loop, and
 * StartRipplesAgain starts a new one. KillRipples deactivates the active objects tagged Ripple1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ripple1Processor : MonoBehaviour
{

    public static Ripple1Processor ptr;
    public GameObject ripplePoolerObj;
    public float verticalLocation;



    private ObjectPooler ripplePoolerScr;
    private GameObject parent;
    private GameObject ripple;


    private System.DateTime prevTime;
    private int prevSecond;
    private int secondInt;


    public GameObject[] ripples;



    private void Awake()
    {
        ptr = this;

    }




    // Start is called before the first frame update
    void Start()
    {
        prevTime = System.DateTime.Now;
        prevSecond = prevTime.Second;

        ripplePoolerScr = ripplePoolerObj.GetComponent<ObjectPooler>();

        StartCoroutine("StartRipples");


        // FindGameObjectsWithTag returns only active objects, so this array holds the ripples
        // active at Start.
        ripples = GameObject.FindGameObjectsWithTag("Ripple1");


    }


    // Awakes the object when it is set active
    void OnEnable()
    {



    }


    public void KillRipples()
    {
        ripples = GameObject.FindGameObjectsWithTag("Ripple1");

        foreach (GameObject i in ripples)
        {
            i.SetActive(false);
        }


    }


    public void StartRipplesAgain()
    {

        StartCoroutine("StartRipples");
    }


    IEnumerator StartRipples()
    {
        while (PauseProcessorScript.ptr.gamePaused == false)
        {
            int updateSecond = System.DateTime.Now.Second;

            // Counts boundaries between seconds rather than elapsed time, so a gap can be shorter
            // than two seconds: from 10.9 s, the changes at 11 and 12 fire after 1.1 s.
            if (updateSecond != prevSecond)
            {
                secondInt++;
                prevSecond = updateSecond;
            }




            if (secondInt == 2)
            {


                Vector3 charLoc = PlatformScript.ptr.gameObject.transform.position;

                Vector3 ripSpawn = new Vector3(charLoc.x, charLoc.y + verticalLocation, charLoc.z);







                parent = ripplePoolerScr.GetPooledObject();

                // If no pooled object is returned, this spawn is skipped, but the counter still
                // resets.
                if (parent)
                {

                    parent.transform.position = ripSpawn;
                    parent.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

                    parent.gameObject.SetActive(true);

                }


                secondInt = 0;
            }


            yield return null;
        }

    }



    
}
