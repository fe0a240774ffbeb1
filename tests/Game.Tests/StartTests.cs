/*
 * Checks a launch and the menu's basics. Saved coins, hearts and level are restored, sign-in and
 * the launch count are recorded, the play options come and go, and Escape quits. Bad commands each
 * print one line and play goes on.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LaunchRestoresSavedProgressAndSignsIn()
	{
		Play.Start("Coin%20Count=35", "Heart%20Count=2", "Current%20Level=3");
		Assert.Same(MainCamScript.ptr.gameObject, Camera.main.gameObject);
		Assert.Equal(1, GooglePlaySetup.ptr.logInStatus);
		Assert.Contains("GameTexts: Coins 35 | Hearts 2 | Level 3", Play.Do("show"));
		// At launch, a launch count of 1 and today's day of the month are saved.
		Assert.Equal(1, PlayerPrefs.GetInt("Game Launch Count"));
		Assert.Equal(System.DateTime.Now.Day, PlayerPrefs.GetInt("Previous Date"));
	}

	[Fact]
	public void PlayOptionsComeAndGo()
	{
		Play.Start();
		string shown = Play.Do("click GameController.PlayButton", "wait 1", "show");
		Assert.Contains("PlayOptions", shown);
		// The options replace the main menu. Back restores the menu and clears mainMenuAway.
		Assert.DoesNotContain("MainMenu", shown);
		string back = Play.Do("click PlayOptionsScript.BackButtonReturnToMainMenu", "wait 1", "show");
		Assert.DoesNotContain("PlayOptions", back);
		Assert.Contains("MainMenu", back);
		Assert.False(GameController.gameCntrlScr.mainButtonsObj.GetComponent<MainMenuScript>().mainMenuAway);
	}

	[Fact]
	public void EscapeQuits()
	{
		Play.Start();
		Play.Do("key escape 0.1");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void BadCommandsPrintOneLineAndPlayGoesOn()
	{
		Play.Start();
		// Unknown verbs, scripts and methods each print one line. So do unparsable or out-of-range
		// arguments and a click on NoCoinsPopupScript.EnableAppearMain.
		Assert.Equal("unknown command: jump (click, key, swipe, tap, drag, wait, show, quit)\n", Play.Do("jump"));
		Assert.Equal("no script Foo in the scene\n", Play.Do("click Foo.Bar"));
		Assert.Equal("no public method GameController.Fly\n", Play.Do("click GameController.Fly"));
		Assert.Equal("bad argument: wait soon\n", Play.Do("wait soon"));
		Assert.Equal("bad argument: click NoCoinsPopupScript.EnableAppearMain\n", Play.Do("click NoCoinsPopupScript.EnableAppearMain"));
		Assert.Equal("bad argument: click MoveButtonsScript.SendButtonCall 99999999999\n", Play.Do("click MoveButtonsScript.SendButtonCall 99999999999"));
		Assert.Equal("bad argument: click CoinsProcessor.ProcessPlateObjectAndLists x\n", Play.Do("click CoinsProcessor.ProcessPlateObjectAndLists x"));
		// A key with no duration is refused and leaves no key held.
		Assert.Equal("bad argument: key up\n", Play.Do("key up"));
		Assert.False(Input.GetKey("up"));
		Assert.Equal("bad argument: key jump 1\n", Play.Do("key jump 1"));
		// The menu is still up afterwards.
		Assert.Contains("MainMenu", Play.Do("show"));
	}
}
