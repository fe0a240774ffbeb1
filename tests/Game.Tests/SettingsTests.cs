/*
 * Checks the main menu's side panels, the sound setting, the rate, like and social links, sharing,
 * the Google Play sign-in gate, the help, intro and daily-reward popups, the minute timer and the
 * frame-time overlay. The tests read what Play.Do prints: show lists what is on screen, and the
 * browser, share, leaderboard and achievement calls print tagged lines. Settings that must outlive
 * a launch are checked again after Play.Restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void ASidePanelSlidesInAndBackAndPushesTheOthersOut()
	{
		Play.Start();
		// Opening the like panel pushes the volume panel out, and clicking it again slides it
		// back.
		Assert.Contains("VolumePanel", Play.Do("click VolumeButtonScript.SlideInMain", "wait 1", "show"));
		string like = Play.Do("click LikeOptionsScript.SlideInMain", "wait 1", "show");
		Assert.Contains("LikePanel", like);
		Assert.DoesNotContain("VolumePanel", like);
		Assert.DoesNotContain("LikePanel", Play.Do("click LikeOptionsScript.SlideInMain", "wait 1", "show"));
		// With argument 2, the click effect is placed on the like button and shown.
		Play.Do("click ButtonClickEffectScript.EnableItemBuyEffectMain 2", "wait 0.1");
		Assert.Equal(LikeButtonScript.ptr.transform.position, ButtonClickEffectScript.ptr.transform.position);
		Assert.True(ButtonClickEffectScript.ptr.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void SoundCanBeTurnedOffAndStaysOff()
	{
		Play.Start();
		var soundOn = VolumeButtonScript.ptr.secondChild.gameObject;
		// Turning sound off hides the on icon and saves 1. After a restart sound is still off, and
		// turning it on again saves 0.
		Play.Do("click GameController.DisableAudio");
		Assert.False(soundOn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Disable Audio"));
		Play.Restart();
		Assert.True(GameController.gameCntrlScr.disableAudio);
		Assert.False(VolumeButtonScript.ptr.secondChild.gameObject.activeSelf);
		Play.Do("click GameController.DisableAudio");
		Assert.True(VolumeButtonScript.ptr.secondChild.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Disable Audio"));
	}

	[Fact]
	public void RateAndSocialButtonsOpenTheirPages()
	{
		Play.Start();
		string opened = Play.Do("click GooglePlaySetup.RateGame", "click GameController.OnLoveButtonClick", "click SocialScript.OpenFacebookPage", "click SocialScript.OpenTwitterPage");
		// Each of the four buttons opens exactly one page.
		Assert.Equal(4, opened.Split('\n').Count(l => l.StartsWith("[browser] opens ")));
		Assert.Contains("[browser] opens market://details?id=YOUR_APP_ID", opened);
		Assert.Contains("[browser] opens https://twitter.com/garsatra", opened);
	}

	[Fact]
	public void ShareSendsTheTextIntent()
	{
		Play.Start();
		string shared = Play.Do("click SharingScript.shareText");
		// The share output opens with the send action and its text type, then lists the subject
		// and the text.
		Assert.StartsWith("[share] android.content.Intent.ACTION_SEND (text/plain)", shared);
		Assert.Contains("android.content.Intent.EXTRA_SUBJECT = ", shared);
		Assert.Contains("android.content.Intent.EXTRA_TEXT = Check out this awesome new game", shared);
	}

	[Fact]
	public void GooglePlayGetsScoresAndAchievementsOnlyWhenSignedIn()
	{
		Play.Start();
		// Signed in at launch with status 1, and no score posted yet.
		Assert.Equal(1, GooglePlaySetup.ptr.logInStatus);
		Assert.Contains("no score yet", Play.Do("click GooglePlaySetup.ShowMainLeaderboard"));
		Board.Arcade();
		for (int i = 0; i < 3; i++) Board.CatchOne();
		// After three catches the leaderboard holds 3, the first-cube and three-combo achievements
		// are complete, and the combo status is saved.
		Play.Do("click GooglePlaySetup.UpdateLeaderboardMain");
		Assert.Contains("[leaderboard] LEADERBOARD_ID_HIGH_SCORE: 3", Play.Do("click GooglePlaySetup.ShowMainLeaderboard"));
		string achieved = Play.Do("click GooglePlaySetup.ShowMainAchievements");
		Assert.Contains("ACHIEVEMENT_ID_FIRST_CUBE 100%", achieved);
		Assert.Contains("ACHIEVEMENT_ID_THREE_COMBO 100%", achieved);
		Assert.Equal(1, PlayerPrefs.GetInt("THREE_COMBO_STATUS"));
		// Status 2 stops reporting, so the level-up to 2 earns no achievement.
		GooglePlaySetup.ptr.logInStatus = 2;
		for (int i = 0; i < 12; i++) Board.CatchOne();
		Assert.Equal("2", LevelNumTextScript.ptr.levelTxt.text);
		Assert.False(Social.achievements.ContainsKey("ACHIEVEMENT_ID_FIRST_LEVEL_UP"));

		// After a restart, a second three-combo is not reported.
		Play.Restart();
		Board.Arcade();
		for (int i = 0; i < 3; i++) Board.CatchOne();
		Assert.False(Social.achievements.ContainsKey("ACHIEVEMENT_ID_THREE_COMBO"));
	}

	[Fact]
	public void HelpSlidesWithTheDotAndLeadsToTheThemes()
	{
		Play.Start();
		string help = Play.Do("click HelpPopupScript.EnableAppearMain", "wait 0.5", "show");
		Assert.Contains("HelpPopup", help);
		Assert.DoesNotContain("GameTexts", help);
		// A 350-pixel leftward drag moves the help slide one page, to -400, and the dot to -60. A
		// swipe moves the slide on to -800.
		Play.Do("drag 700 900 350 900", "wait 1");
		Assert.Equal(-400, HelpSlideScript.ptr.transform.localPosition.x);
		Assert.Equal(-60, DotMoveScript.ptr.transform.localPosition.x);
		Play.Do("swipe 700 900 350 900", "wait 1");
		Assert.Equal(-800, HelpSlideScript.ptr.transform.localPosition.x);
		// Closing help brings back the menu texts. The themes link closes help and opens the shop
		// on its themes page.
		string closed = Play.Do("click HelpPopupScript.EnableDisappearHelpMain", "wait 0.5", "show");
		Assert.DoesNotContain("HelpPopup", closed);
		Assert.Contains("GameTexts", closed);
		string themes = Play.Do("click HelpPopupScript.EnableAppearMain", "click GameController.OpenThemesSection", "wait 0.5", "show");
		Assert.DoesNotContain("HelpPopup", themes);
		Assert.Contains("Shop: PageName THEMES", themes);
	}

	[Fact]
	public void TheIntroPopupComesGoesAndLeadsToTheThemes()
	{
		Play.Start();
		Assert.Contains("IntroPopup", Play.Do("click RalnotorPopupScript.EnableAppearMain", "wait 0.5", "show"));
		Assert.DoesNotContain("IntroPopup", Play.Do("click RalnotorPopupScript.EnableDisappearHelpMain", "wait 0.5", "show"));
		// The intro popup's themes link works the same way.
		string themes = Play.Do("click RalnotorPopupScript.EnableAppearMain", "wait 0.5", "click GameController.OpenThemesSectionFromIntro", "wait 0.5", "show");
		Assert.DoesNotContain("IntroPopup", themes);
		Assert.Contains("Shop: PageName THEMES", themes);
	}

	[Fact]
	public void TheDailyRewardPopupHidesTheMenuTextsWhileShown()
	{
		Play.Start();
		// The menu texts hide while the daily reward shows and come back when it goes.
		string shown = Play.Do("click DailyRewardPopupScript.EnableAppearMain", "wait 0.5", "show");
		Assert.Contains("DailyReward", shown);
		Assert.DoesNotContain("GameTexts", shown);
		string gone = Play.Do("click DailyRewardPopupScript.EnableDisappearHelpMain", "wait 0.5", "show");
		Assert.DoesNotContain("DailyReward", gone);
		Assert.Contains("GameTexts", gone);
	}

	[Fact]
	public void TheMinuteTimerSlidesInAndOut()
	{
		Play.Start("Current%20Timer%20Second=42");
		var timer = MinuteTimerParentScript.ptr.transform;
		var text = timer.GetChild(0).GetComponent<Text>();
		// Bringing the timer in lines it up with its parent, hides the text and shows 00:59.
		// Sending it away moves it to returnXVal and shows the saved 42 seconds again.
		Play.Do("click MinuteTimerParentScript.BringInTimerAndStart", "wait 3");
		Assert.Equal(timer.parent.localPosition.x, timer.localPosition.x);
		Assert.False(text.gameObject.activeSelf);
		Assert.Equal("00:59", text.text);
		Play.Do("click MinuteTimerParentScript.SendAwayTimerAndReset", "wait 3");
		Assert.Equal(MinuteTimerParentScript.ptr.returnXVal, timer.localPosition.x);
		Assert.True(text.gameObject.activeSelf);
		Assert.Equal("00:42", text.text);
	}

	[Fact]
	public void TheFpsOverlayShowsTheFrameTime()
	{
		Play.Start();
		// A frame of 20.0 ms is 1000 / 20 = 50 fps.
		Assert.Contains("overlay: 20.0 ms (50 fps)", Play.Do("show"));
	}
}
