/*
 * Slides a popup sideways into view and back out, and it blocks other buttons and the arcade
 * button while the popup is up. EnableAppearMain stores a sequence type and moves the popup from
 * its current x toward targetPosVal at 3000 units per second. EnableDisappearMain moves it toward
 * returnPosVal. The targetReached flag links the two coroutines: EnableAppear runs while it is
 * false and sets it on arrival, and EnableDisappear runs while it is true and clears it on
 * arrival. Sequence type 1 also resets the level on close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResetLevelPopUp : MonoBehaviour
{
    public static ResetLevelPopUp ptr;

    public float returnPosVal;
    public float targetPosVal;

    public int m_sequenceType;



    private bool targetReached;

    private float currPosVal;



    private Transform quad;


    private float reductionFactor = 0.1f;

    private Vector3 targetScale;
    private Vector3 maxScale;

    // Vibrate stuff
    private float currVal;
    private float targetVal;
    private int vibrationCount = 2;

    // Awakes on load
    void Awake()
    {
        ptr = this;
    }


    void Start()
    {
        Reset();
    }


    void Reset()
    {

        targetReached = false;


        currPosVal = transform.localPosition.x;

    }


    public void EnableAppearMain(int sequenceType)
    {
        m_sequenceType = sequenceType;

        targetReached = false;

        // Starts the slide from wherever the popup currently sits.
        currPosVal = transform.localPosition.x;

        ButtonsGlobalScript.ptr.enableButtons = false;


        GameController.gameCntrlScr.isArcadeButtonBlocked = true;

        StartCoroutine("EnableAppear");
    }




    public void EnableDisappearMain()
    {

        ButtonsGlobalScript.ptr.enableButtons = true;

        // A slide in still under way stops, and the popup slides away from where it is.
        StopCoroutine("EnableAppear");
        targetReached = true;
        StartCoroutine("EnableDisappear");


        GameController.gameCntrlScr.isArcadeButtonBlocked = false;

        reductionFactor = 0.1f;

        if (m_sequenceType == 1)
        {

            // The level reset below runs at once, and the main menu returns half a second later.
            GameController.gameCntrlScr.Invoke("MainMenuReturn", 0.5f);
            GameController.gameCntrlScr.ResetLevelToPreviousSave();

        }
        



    }




    public void ChangeTextToLevelSave()
    {


        // Expects the third child to carry a Text component.
        Transform buyHeartTxtTran = gameObject.transform.GetChild(2);

        Text buyHeartTxt = buyHeartTxtTran.gameObject.GetComponent<Text>();

        buyHeartTxt.text = "SAVE PROGRESS?";


    }







    public void ItemBuyEffectMain()
    {


        ItemBuyEffectParentScript.ptr.EnableItemBuyEffectMain();

    }





    IEnumerator EnableAppear()
    {
        while (targetReached == false)
        {


            currPosVal = Mathf.MoveTowards(currPosVal, targetPosVal, Time.deltaTime * 3000);

            transform.localPosition = new Vector3(currPosVal, transform.localPosition.y, transform.localPosition.z);




            // MoveTowards lands exactly on the target, so this equality test ends the slide.
            if (currPosVal == targetPosVal) { targetReached = true; }


            yield return null;
        }

    }




    IEnumerator EnableDisappear()
    {
        while (targetReached == true)
        {

            currPosVal = Mathf.MoveTowards(currPosVal, returnPosVal, Time.deltaTime * 3000);

            transform.localPosition = new Vector3(currPosVal, transform.localPosition.y, transform.localPosition.z);

            if (currPosVal == returnPosVal) { targetReached = false; }


            yield return null;


        }
    }
}
