/*
 * Tests that drive the game through Play's text commands (clicks on button methods, timed waits,
 * key holds and "show") and then check singletons, on-screen texts, saved prefs and what Play.Do
 * printed. Ad availability is set per case through Advertisement.ready and result and
 * RewardBasedVideoAd.fill, before the click it should affect. Each test begins with Play.Start.
 * They cover the rewarded ad that unlocks training, rewarded coins from either network, the level
 * save, the coin-buy button and interstitials after game overs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests
{
	/// <summary>
	/// The coin and hint shortcuts read the shown Text strings, so checks compare text such as "20"
	/// rather than numbers.
	/// </summary>
	static GameController Gc => GameController.gameCntrlScr;
	static string Coins => ScoreProcessor.scoreProcScr.coins.text;
	static string Hint => TrainingTextScript.ptr.trainingTxt.text;

	[Fact]
	public void TrainingStartsAfterARewardedAdAndHintsAsThePlayerLearns()
	{
		Play.Start();
		// With neither network able to fill, the training button does nothing even after 3 s.
		Advertisement.ready = false;
		RewardBasedVideoAd.fill = false;
		Play.Do("click GameController.TrainingButtonMain", "wait 3");
		Assert.False(Gc.isTraining);
		Assert.False(TrainingThemeScript.ptr.gameObject.activeSelf);

		// The test relies on a fresh Play.Start making ads available again; the rewarded ad then
		// switches on training and hides the first theme.
		Play.Start();
		Play.Do("click GameController.TrainingButtonMain", "wait 3");
		Assert.True(Gc.isTraining);
		Assert.True(TrainingThemeScript.ptr.gameObject.activeSelf);
		Assert.False(ThemesParentScript.ptr.themesList[0].gameObject.activeSelf);
		Assert.StartsWith("SLIDE FINGER", Hint);
		// One plate spawns, and 25 s later it is still that same plate in its JustArrived state,
		// so an idle player leaves training waiting.
		var first = Assert.Single(Object.FindObjectsOfType<PlateExploder>());
		Play.Do("wait 25");
		Assert.Same(first, Assert.Single(Object.FindObjectsOfType<PlateExploder>()));
		Assert.Equal("JustArrived", first.plateState);
		// Ten left-right swings of 0.1 s each complete the slide lesson and bring the GREAT! hint.
		for (int i = 0; i < 10; i++) Play.Do("key left 0.1", "wait 0.1", "key right 0.1", "wait 0.1");
		Play.Do("wait 0.5");
		Assert.StartsWith("GREAT!", Hint);
		// Six catches spaced 3.5 s apart bring EXCELLENT! and enable three plates, while the score
		// stays "0" in training.
		for (int i = 0; i < 6; i++) { Board.CatchOne(); Play.Do("wait 3.5"); }
		Assert.StartsWith("EXCELLENT!", Hint);
		Assert.True(TrainingTextScript.ptr.threePlatesEnable);
		Assert.Equal("0", ScoreProcessor.scoreProcScr.score.text);
		for (int i = 0; i < 3; i++) Board.CatchOne();
		Play.Do("wait 0.5");
		Assert.StartsWith("WOW!", Hint);
		// Leaving the game closes the training theme and shows the first theme again.
		Play.Do("click ExitCurrentGameScript.ExitCurrentGame", "wait 2");
		Assert.False(TrainingThemeScript.ptr.gameObject.activeSelf);
		Assert.True(ThemesParentScript.ptr.themesList[0].gameObject.activeSelf);
	}

	[Fact]
	public void ARewardedAdFromEitherNetworkPaysCoinsAndASkippedOneDoesNot()
	{
		Play.Start();
		// Unity Ads is ready by default, so it serves the rewarded video; one reward adds 20
		// coins, saved as the float "Coin Count".
		string shown = Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 0.1");
		Assert.Contains("[ad] Unity Ads test ad: rewardedVideo", shown);
		Assert.Equal("20", Coins);
		Assert.Equal(20, PlayerPrefs.GetFloat("Coin Count"));
		Assert.True(Plus20Script.ptr.gameObject.activeSelf);
		Assert.Equal("GET MORE COINS!", NoCoinsPopupScript.ptr.transform.GetChild(2).GetComponent<UnityEngine.UI.Text>().text);

		// With Unity Ads not ready, the same button falls back to AdMob and pays 20 more, for 40
		// in all.
		Advertisement.ready = false;
		shown = Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 0.1");
		Assert.Contains("[ad] AdMob test rewarded video", shown);
		Assert.Equal("40", Coins);
		Assert.Equal(40, PlayerPrefs.GetFloat("Coin Count"));

		// Skipped and Failed results from Unity Ads pay nothing, so the count stays at 40.
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 0.1");
		Advertisement.result = ShowResult.Failed;
		Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 0.1");
		Assert.Equal("40", Coins);
	}

	[Fact]
	public void AnAdSavesTheRunsLevel()
	{
		Play.Start();
		Board.Arcade();
		// Fifteen catches in arcade reach level 2.
		for (int i = 0; i < 15; i++) Board.CatchOne();
		Assert.Equal("2", LevelNumTextScript.ptr.levelTxt.text);
		// Puts the popup into its level-save mode before opening it, so the next rewarded ad saves
		// instead of only paying.
		Play.Do("click NoCoinsPopupScript.ChangeTextToLevelSave", "click NoCoinsPopupScript.EnableAppearMain 1", "wait 0.5");
		Assert.Contains("NoCoinsPopup: Message SAVE PROGRESS?", Play.Do("show"));
		// The ad in save mode stores level 2 and the current spawn gap, reports 2 to the
		// high-score board and returns to the main menu.
		Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 1.5");
		Assert.Equal(2, PlayerPrefs.GetFloat("Current Level"));
		Assert.Equal(PlayerPrefs.GetFloat("Plate Spawn Gap"), Gc.plateSpawnGapNew);
		Assert.Equal(2, Social.scores["LEADERBOARD_ID_HIGH_SCORE"]);
		Assert.False(Gc.isArcade);
		Assert.Contains("MainMenu", Play.Do("show"));
		// The popup is back in its coins mode: a later coin ad only pays.
		int coins = int.Parse(Coins);
		float gap = PlayerPrefs.GetFloat("Plate Spawn Gap");
		Play.Do("click AdProcessorScript.ShowRewardedAdFromButton", "wait 1.5");
		Assert.Equal(coins + 20, int.Parse(Coins));
		Assert.Equal(gap, PlayerPrefs.GetFloat("Plate Spawn Gap"));
		// After a restart, which reads the saved prefs back, the level text still shows 2.
		Play.Restart();
		Assert.Equal("2", LevelNumTextScript.ptr.levelTxt.text);
	}

	[Fact]
	public void TheCoinBuyButtonShowsGoldWhileAnAdIsReady()
	{
		Play.Start();
		// Child 0 is the gold button and child 1 the grey one.
		var gold = CoinBuyParentScript.ptr.transform.GetChild(0).gameObject;
		var grey = CoinBuyParentScript.ptr.transform.GetChild(1).gameObject;
		Play.Do("wait 1.1");
		Assert.True(gold.activeSelf && !grey.activeSelf);
		Advertisement.ready = false;
		RewardBasedVideoAd.fill = false;
		// With both networks empty, the button turns grey within 8 s, so the ready check repeats
		// while the game runs.
		Play.Do("wait 8");
		Assert.True(grey.activeSelf && !gold.activeSelf);
	}

	[Fact]
	public void InterstitialsFollowGameOversAndSkippableAdsFallBackToThem()
	{
		Play.Start();
		string printed = "";
		// Each run ends a game; 2.6 s later the interstitial is not loaded, and after 5 s more it
		// is loaded again.
		for (int run = 0; run < 3; run++)
		{
			Board.Arcade();
			printed += Play.Do("click ExitCurrentGameScript.ExitCurrentGame", "wait 2.6");
			Assert.False(AdProcessorScript.ptr.interstitial.IsLoaded());
			printed += Play.Do("wait 5");
			Assert.True(AdProcessorScript.ptr.interstitial.IsLoaded());
		}
		// The third game over's count asks for one more, while the one just shown is still reloading.
		Assert.Equal(3, Regex.Matches(printed, "AdMob test interstitial").Count);
		Assert.Single(Regex.Matches(printed, "AdMob interstitial not loaded"));
		// A skippable ad comes from Unity Ads as "video" while it is ready, and otherwise from the
		// AdMob interstitial.
		Assert.Contains("Unity Ads test ad: video", Play.Do("click AdProcessorScript.ShowSkippableAd"));
		Advertisement.ready = false;
		Assert.Contains("AdMob test interstitial", Play.Do("click AdProcessorScript.ShowSkippableAd"));
	}
}
