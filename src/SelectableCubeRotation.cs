/*
 * Animates a selectable menu cube. Focusing grows it to scaleFactor times its start scale and then
 * spins it about one of six axes, chosen by rotationVectorIndex. Retracting shrinks it back and
 * restores its start rotation. Start records scale and rotation on the first frame. The flags link
 * the coroutines: enableFocusAnim keeps the spin going, enlarged ends the grow loop and retracted
 * ends the shrink loop, and OnEnable resets all three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectableCubeRotation : MonoBehaviour
{
    /// <summary>
    /// Not static, so each instance only points at itself.
    /// </summary>
    public SelectableCubeRotation ptr;

    public bool enableFocusAnim;
    public string cubeID;


    public int rotationVectorIndex;

    private Vector3 rotVec;

    private Vector3 enlargeTargetScale;
    private Vector3 originalScale;

    private Quaternion originalRotation;


    public float scaleFactor;


    public bool retracted = true;

    public bool enlarged;

    

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        ptr = this;
    }


    private void OnEnable()
    {
        enableFocusAnim = false;
        enlarged = false;

        retracted = true;
    }



    void Start()
    {

        originalScale = transform.localScale;
        originalRotation = transform.localRotation;

        // Example: a start scale of 1 with scaleFactor 1.5 gives a focus target of 1.5 on each
        // axis.
        enlargeTargetScale = originalScale * scaleFactor;


        // Indices outside 0 to 5 leave rotVec at zero.
        switch (rotationVectorIndex)
        {

            case 0:
                rotVec = Vector3.up;
                break;

            case 1:
                rotVec = Vector3.down;
                break;

            case 2:
                rotVec = Vector3.forward;
                break;

            case 3:
                rotVec = Vector3.back;
                break;

            case 4:
                rotVec = Vector3.right;
                break;

            case 5:
                rotVec = Vector3.left;
                break;

            default:
                break;

        }
        
    }






    public void EnableFocusAnimMain()
    {
        enableFocusAnim = true;
        StartCoroutine("EnableFocusAnimation");

    }


    public void EnableRetract()
    {

        // Clearing this ends the spin loop of EnableFocusAnimation at its next check.
        enableFocusAnim = false;

        StartCoroutine("Retract");

    }


    IEnumerator Retract()
    {

        retracted = false;


        while (retracted == false)
        {

            // Each axis moves at 1000 units per second, so typical menu scales are reached within
            // a frame or two.
            Vector3 tempVec = new Vector3(Mathf.MoveTowards(transform.localScale.x, originalScale.x, Time.deltaTime * 1000), Mathf.MoveTowards(transform.localScale.y, originalScale.y, Time.deltaTime * 1000), Mathf.MoveTowards(transform.localScale.z, originalScale.z, Time.deltaTime * 1000));

            transform.localScale = tempVec;



            // Only x is tested, so the loop ends when the x scale is back.
            if (transform.localScale.x == originalScale.x) { retracted = true; }

            yield return null;
        }


        enlarged = false;

        transform.localRotation = originalRotation;

    }




    IEnumerator EnableFocusAnimation()
    {


        while (enlarged == false)
        {

            Vector3 tempVec = new Vector3(Mathf.MoveTowards(transform.localScale.x, enlargeTargetScale.x, Time.deltaTime * 1000), Mathf.MoveTowards(transform.localScale.y, enlargeTargetScale.y, Time.deltaTime * 1000), Mathf.MoveTowards(transform.localScale.z, enlargeTargetScale.z, Time.deltaTime * 1000));

            transform.localScale = tempVec;



            if (transform.localScale.x == enlargeTargetScale.x) { enlarged = true; }

            yield return null;
        }



        // The spin starts only after the cube is fully enlarged, at 100 degrees per second.
        while (enableFocusAnim == true)
        {
            transform.Rotate(rotVec, Time.deltaTime * 100f);
            yield return null;
        }
    }





}
