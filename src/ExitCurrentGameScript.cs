/*
 * Drives the in-game exit panel. EnableAppearMain shows it and pauses play by setting
 * Time.timeScale to 0. EnableDisappearMain restores the time scale and hides it. ExitCurrentGame
 * also ends the current run through the game controller and the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExitCurrentGameScript : MonoBehaviour
{
    public static ExitCurrentGameScript ptr;


    private float currVal;
    private float targetVal;

    private Vector3 awayPos = new Vector3(0, 2000, -116);
    private Vector3 showPos = new Vector3(0, 0, 140);

    private void Awake()
    {
        ptr = this;
    }

    private void Start()
    {
        // The panel is hidden at start, but Awake has already set ptr, so other scripts can still
        // reach the inactive panel.
        gameObject.SetActive(false);
    }

    public void EnableAppearMain()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0.0f;
        GameplayButtonsScript.ptr.gameObject.SetActive(false);
        // StartCoroutine runs the coroutine up to its first yield at once, so the position is
        // already set when StopCoroutine is called immediately after.
        StartCoroutine("EnableAppear");
        StopCoroutine("EnableAppear");
    }

    public void EnableDisappearMain()
    {
        Time.timeScale = 1f;
        GameplayButtonsScript.ptr.gameObject.SetActive(true);

        StartCoroutine("EnableDisappear");
        StopCoroutine("EnableDisappear");
        gameObject.SetActive(false);
    }

    public void ExitCurrentGame()
    {
        // Only training runs start the theme return sequence before the shared shutdown steps.
        if (GameController.gameCntrlScr.startTraining)
        {
            ThemesProcessor.ptr.InitiateThemeReturnSequence();
        }

        PlatesProcessor.platesProcScr.trainingStarted = false;
        GameplayButtonsScript.ptr.gameObject.SetActive(true);
        EnableDisappearMain();
        GameController.gameCntrlScr.startGame = false;
        GameController.gameCntrlScr.startTraining = false;
        GameController.gameCntrlScr.gameOver = true;
        GameController.gameCntrlScr.PlayerKill();
        CubeRoll.ptr.playerDeath = true;
        TrainingTextScript.ptr.KillAllCoroutines();
    }

    IEnumerator EnableAppear()
    {
        transform.localPosition = showPos;
        yield return null;
    }

    IEnumerator EnableDisappear()
    {
        transform.localPosition = awayPos;
        yield return null;
    }
}
