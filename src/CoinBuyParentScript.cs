/*
 * Every eight seconds, checks whether a rewarded ad is ready, from the Unity Ads "rewardedVideo"
 * placement or AdProcessorScript's Google rewarded ad. It shows the gold coin (child 0) when one
 * is ready and the gray coin (child 1) when not. isYes and isNo count checks in a row in each
 * state, so ButtonClickEffectScript is called only on the first check of each run. The loop starts
 * from Awake and never exits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class CoinBuyParentScript : MonoBehaviour
{
    public static CoinBuyParentScript ptr;
    private Transform goldCoin;
    private Transform grayCoin;

    /// <summary>
    /// Each check raises one counter and sets the other to 0. For example, ready, ready, not ready,
    /// ready calls the effect on checks 1, 3 and 4.
    /// </summary>
    private int isYes;
    private int isNo;

    private void Awake()
    {
        ptr = this;
        goldCoin = gameObject.transform.GetChild(0);
        grayCoin = gameObject.transform.GetChild(1);
        // Gold stays hidden until the first check, eight seconds later.
        goldCoin.gameObject.SetActive(false);
        StartCoinBuySequence();
    }
    IEnumerator CoinBuySequence()
    {
        while (true)
        {
            // The wait comes before the check, so nothing changes during the first eight seconds.
            yield return new WaitForSeconds(8f);
            
            if (Advertisement.IsReady("rewardedVideo"))
            {
                isYes++;
                isNo = 0;
                goldCoin.gameObject.SetActive(true);
                grayCoin.gameObject.SetActive(false);

                if (isYes == 1)
                {
                    ButtonClickEffectScript.ptr.EnableItemBuyEffectMain(3);
                }

            }
            else if (AdProcessorScript.ptr.rewardedAd.IsLoaded())
            {
                isYes++;
                isNo = 0;
                goldCoin.gameObject.SetActive(true);
                grayCoin.gameObject.SetActive(false);

                if (isYes == 1)
                {
                    ButtonClickEffectScript.ptr.EnableItemBuyEffectMain(3);
                }
            }
            else
            {
                isNo += 1;
                isYes = 0;
                goldCoin.gameObject.SetActive(false);
                grayCoin.gameObject.SetActive(true);

                if (isNo == 1)
                {
                    ButtonClickEffectScript.ptr.EnableItemBuyEffectMain(3);
                }
            }
        }
    }
    public void StartCoinBuySequence()
    {
        StartCoroutine("CoinBuySequence");
    }
}
