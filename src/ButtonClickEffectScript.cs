/*
 * Plays the click sound and shows a click effect on some buttons. EnableItemBuyEffectMain picks a
 * case by index: 0, 2 and 4 play a quiet click, move this object onto the FX, Like or Google
 * options button, and start the effect coroutine. Index 1 plays only the sound, and index 3 does
 * neither. The coroutine switches on this object's first child. No sound plays while
 * GameController's disableAudio is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonClickEffectScript : MonoBehaviour
{
    public static ButtonClickEffectScript ptr;
    public AudioClip buttonClick;
    public bool allDone;
    /// <summary>
    /// Awake adds only child 0, so the list holds one entry.
    /// </summary>
    private List<Transform> childrenList = new List<Transform>();

    //Will keep track of the loops in the coroutine
    int i;

    /// <summary>
    /// Set by the switch and cleared as soon as the coroutine starts, so each call must set it
    /// again.
    /// </summary>
    bool allowEffect;

    void Awake()
    {
        ptr = this;
        childrenList.Add(gameObject.transform.GetChild(0));
    }
    public void PlayButtonClickAudio()
    {
        if (GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position, 1f);
        }
    }
    public void EnableItemBuyEffectMain(int buttonIndex)
    {
        switch (buttonIndex)
        {
            case 0:
                if (GameController.gameCntrlScr.disableAudio == false)
                {
                    AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position, 0.25f);
                }
                Transform FXButtonTransform = FXButtonScript.ptr.gameObject.transform;
                transform.position = FXButtonTransform.position;
                allowEffect = true;
                break;
            case 1:
                if (GameController.gameCntrlScr.disableAudio == false)
                {
                    AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position, 0.25f);
                }
                break;
            case 2:
                if (GameController.gameCntrlScr.disableAudio == false)
                {
                    AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position, 0.25f);
                }
                FXButtonTransform = LikeButtonScript.ptr.gameObject.transform;
                transform.position = FXButtonTransform.position;
                allowEffect = true;
                break;
            // Index 3, used by CoinBuyParentScript, only clears allDone: allowEffect is already
            // false after any earlier run, so no coroutine starts.
            case 3:
                break;
            case 4:
                if (GameController.gameCntrlScr.disableAudio == false)
                {
                    AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position, 0.25f);
                }
                FXButtonTransform = GoogleOptionsButtonScript.ptr.gameObject.transform;
                transform.position = FXButtonTransform.position;
                allowEffect = true;
                break;
        }

        // Cleared first so the coroutine's loop runs at least once.
        allDone = false;
        if (allowEffect == true)
        {
            StartCoroutine("EnableItemBuyEffect");
        }
    }
    IEnumerator EnableItemBuyEffect()
    {
        i = 0;
        allowEffect = false;
        // With one child: i is 0, child 0 is activated, allDone is set, and after one frame's
        // yield the loop ends.
        while (allDone == false)
        {
            childrenList[i].gameObject.SetActive(true);
            if (i == 0)
            {
                allDone = true;
            }
            else
            {
                i++;
            }
            //Wait until next frame
            yield return null;
        }
    }
}
