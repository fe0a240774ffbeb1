/*
 * Shows ads from two sources: Unity Ads placements and Google Mobile Ads interstitial and rewarded
 * video. Start loads one Google interstitial and one rewarded ad, and other scripts reach this
 * component through the static ptr. Each show method tries the Unity Ads placement first and falls
 * back to the Google ad. After a Google ad is shown it is reloaded: the interstitial after five
 * seconds, the rewarded ad at once. Both reward handlers add rewardedAdsCoins to the coin text,
 * save the new total and close the no-coins popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdProcessorScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so of several instances only the last one to wake is kept.
    /// </summary>
    public static AdProcessorScript ptr;
    public InterstitialAd interstitial;
    private string interstitialAdUnit;
    private AdRequest interstitialRequest;
    public RewardBasedVideoAd rewardedAd;
    private string rewardedAdUnit;
    private AdRequest rewardedRequest;
    /// <summary>
    /// Coins added per rewarded ad; for example coin text "35" becomes "55".
    /// </summary>
    public int rewardedAdsCoins = 20;
    private bool timerAllowsAd = true;
    private void Awake()
    {
        ptr = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Loading here lets ads be ready before any show method is called.
        RequestAdmobInterstitial();
        RequestAdmodRewardBasedVideo();
    }
    public void RequestAdmobInterstitial()
    {
        // Builds a new InterstitialAd on every call, and keeps the request so
        // LoadAdmobInterstitial can reload with it.
        interstitialAdUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(interstitialAdUnit);
        // Create an empty ad request.
        interstitialRequest = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        interstitial.LoadAd(interstitialRequest);
    }
    private void RequestAdmodRewardBasedVideo()
    {
        rewardedAdUnit = "YOUR_REWARDED_AD_UNIT_ID";
        // RewardBasedVideoAd.Instance is the Google Mobile Ads singleton, so every load and event
        // subscription goes to the same object.
        rewardedAd = RewardBasedVideoAd.Instance;

        // Create an empty ad request.
        rewardedRequest = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        // Load the user rewarded ad with the ad unit ID.
        rewardedAd.LoadAd(rewardedRequest, rewardedAdUnit);
    }
    public void ShowAdmobInterstitial()
    {
        interstitial.Show();
        // An interstitial shows once per load, so a delayed reload is queued here.
        StartCoroutine("LoadAdmobInterstitial");
    }
    public void ShowSkippableAd()
    {
        // The Unity Ads "video" placement wins whenever it is ready; the Google interstitial is
        // used otherwise.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        else
        {
            interstitial.Show();
            StartCoroutine("LoadAdmobInterstitial");
        }
    }
    IEnumerator LoadAdmobInterstitial()
    {
        // Reloads the same InterstitialAd with the stored request five seconds after a show.
        yield return new WaitForSeconds(5);
        interstitial.LoadAd(interstitialRequest);
        StopCoroutine("LoadAdmobInterstitial");
    }
    /// <summary>
    /// Same choice as ShowRewardedAd, but returns nothing, for callers that take no result.
    /// </summary>
    public void ShowRewardedAdFromButton()
    {
        int adShownInt = 0;

        if (timerAllowsAd)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // If a Unity ad is already on screen nothing is shown, and the Google ad is not
                // tried either.
                if (Advertisement.isShowing == false)
                {
                    // HandleShowResult grants coins only when the ad finishes.
                    var options = new ShowOptions { resultCallback = HandleShowResult };
                    Advertisement.Show("rewardedVideo", options);
                    adShownInt = 1;
                }
            }
            else if (rewardedAd.IsLoaded())
            {
                rewardedAd.Show();
                // Removing before adding keeps exactly one subscription on the shared singleton;
                // without it each show would add a handler and grant coins again.
                rewardedAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
                rewardedAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
                // Starts loading the next rewarded ad straight after showing this one.
                rewardedAd.LoadAd(rewardedRequest, rewardedAdUnit);
                adShownInt = 1;
            }
        }   
    }
    /// <summary>
    /// Returns 1 when an ad was started and 0 when none was ready, a Unity ad was already showing,
    /// or timerAllowsAd was false.
    /// </summary>
    public int ShowRewardedAd()
    {
        int adShownInt = 0;
        if(timerAllowsAd)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                if (Advertisement.isShowing == false)
                {
                    var options = new ShowOptions { resultCallback = HandleShowResult };
                    Advertisement.Show("rewardedVideo", options);
                    adShownInt = 1;
                }
            }
            else if (rewardedAd.IsLoaded())
            {
                rewardedAd.Show();
                rewardedAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
                rewardedAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
                rewardedAd.LoadAd(rewardedRequest, rewardedAdUnit);
                adShownInt = 1;
            }
        }
        return adShownInt;
    }
    /// <summary>
    /// Google reward callback; it does the same work as the Finished case of HandleShowResult.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // When m_sequenceType is 1, level progress is saved and MainMenuReturn runs after 0.5 s;
        // the leaderboard is updated only when logInStatus is 1.
        if (NoCoinsPopupScript.ptr.m_sequenceType == 1)
        {
            GameController.gameCntrlScr.SetAllLevelPlayerPrefs();
            GameController.gameCntrlScr.Invoke("MainMenuReturn", 0.5f);

            if (GooglePlaySetup.ptr.logInStatus == 1)
            {
                GooglePlaySetup.ptr.UpdateLeaderboard(GameController.gameCntrlScr.currLevel);
            }
        }

        // The count is read back from the displayed text, so Convert.ToInt32 throws
        // FormatException if that text is not an integer.
        string currentCoinCount = ScoreProcessor.scoreProcScr.coins.text;
        int coinCountInt;
        coinCountInt = Convert.ToInt32(currentCoinCount);
        coinCountInt += rewardedAdsCoins;
        ScoreProcessor.scoreProcScr.coins.text = Convert.ToString(coinCountInt);
        // The total is stored as a float under "Coin Count", and Save writes it out at once.
        ZPlayerPrefs.SetFloat("Coin Count", coinCountInt);
        ZPlayerPrefs.Save();

        NoCoinsPopupScript.ptr.EnableDisappearMain();
        Plus20GrannyScript.ptr.EnableChild();
    }
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                if (NoCoinsPopupScript.ptr.m_sequenceType == 1)
                {
                    GameController.gameCntrlScr.SetAllLevelPlayerPrefs();
                    GameController.gameCntrlScr.Invoke("MainMenuReturn", 0.5f);

                    if (GooglePlaySetup.ptr.logInStatus == 1)
                    {
                        GooglePlaySetup.ptr.UpdateLeaderboard(GameController.gameCntrlScr.currLevel);
                    }
                }

                string currentCoinCount = ScoreProcessor.scoreProcScr.coins.text;
                int coinCountInt;
                coinCountInt = Convert.ToInt32(currentCoinCount);
                coinCountInt += rewardedAdsCoins;
                ScoreProcessor.scoreProcScr.coins.text = Convert.ToString(coinCountInt);
                ZPlayerPrefs.SetFloat("Coin Count", coinCountInt);
                ZPlayerPrefs.Save();

                NoCoinsPopupScript.ptr.EnableDisappearMain();
                Plus20GrannyScript.ptr.EnableChild();
                break;
            // Skipped and Failed only log and grant nothing.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
