/*
 * Shows and hides an options panel by moving it between an off-screen spot and its on-screen spot,
 * and it calls shared singletons to slide other buttons away, hide or restore the game texts, and
 * block or unblock the arcade button. Awake publishes the instance through ptr, and Start then
 * deactivates the object, so the panel stays hidden until EnableAppearMain turns it on again. Each
 * coroutine does all of its work in one step and then yields once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayOptionsScript : MonoBehaviour
{
    public static PlayOptionsScript ptr;

    private float currVal;
    private float targetVal;

    /// <summary>
    /// Off-screen parking spot: only y differs from showPos, so hiding lifts the panel 2000 units
    /// at the same depth.
    /// </summary>
    private Vector3 awayPos = new Vector3(0f, 2000f, -193f);
    private Vector3 showPos = new Vector3(0f, 0f, -193f);






    // Awakes on load
    private void Awake()
    {
        ptr = this;
    }


    // Start is called before the first frame update
    void Start()
    {

        gameObject.SetActive(false);
    }





    public void EnableAppearMain()
    {
        gameObject.SetActive(true);

        VolumeButtonScript.ptr.SlideOutMain();
        LikeOptionsScript.ptr.SlideOutMain();
        GoogleOptionsScript.ptr.SlideOutMain();

        GameController.gameCntrlScr.isArcadeButtonBlocked = true;

        StartCoroutine("EnableAppear");
    }



    public void EnableDisappearHelpMain()
    {
        GameController.gameCntrlScr.isArcadeButtonBlocked = false;

        // StartCoroutine runs the coroutine up to its first yield right away, so the panel moves
        // away, the texts come back and the score animator flips before the next line deactivates
        // the object, which stops the coroutine at its yield.
        StartCoroutine("EnableDisappear");

        gameObject.SetActive(false);
    }




    /// <summary>
    /// Hides the panel directly without a coroutine and leaves the object active, then sends the
    /// main menu and title animators to their away states.
    /// </summary>
    public void BackButtonReturnToMainMenu()
    {
        transform.localPosition = awayPos;

        GameTextsScript.ptr.BringBackGameTexts();

        GameController.gameCntrlScr.mainMenuAnimAway.SetBool("IsMainMenuAway", true);
        GameController.gameCntrlScr.mainMenuAnimAway.SetBool("IsMainMenuReturn", false);

        GameController.gameCntrlScr.titleQuadAway.SetBool("IsTitleQuadReturn", false);
        GameController.gameCntrlScr.titleQuadAway.SetBool("IsTitleQuadAway", true);

        GameController.gameCntrlScr.isArcadeButtonBlocked = false;


    }







    IEnumerator EnableAppear()
    {
        transform.localPosition = showPos;

        GameTextsScript.ptr.SendAwayGameTexts();

        RemoveTitleAndMainMenu();

        yield return null;


    }



    IEnumerator EnableDisappear()
    {
        transform.localPosition = awayPos;

        GameTextsScript.ptr.BringBackGameTexts();

        GameController.gameCntrlScr.scoreAnim.SetBool("IsScoreEnter", false);
        GameController.gameCntrlScr.scoreAnim.SetBool("IsScoreExit", true);


        yield return null;


    }



    public void RemoveTitleAndMainMenu()
    {

        GameController.gameCntrlScr.RemoveTitleAndMainMenu();

    }


    public void BringBackTitleAndMainMenu()
    {

        GameController.gameCntrlScr.BringbackTitleAndMainMenu();


    }

}
