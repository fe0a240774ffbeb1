using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public bool mainMenuAway;

	/// <summary>
	/// The main menu's animation clips call these as animation events.
	/// </summary>
	void SetMainMenuAwayBoolTrue()
	{
		mainMenuAway = true;
	}

	void SetMainMenuAwayBoolFalse()
	{
		mainMenuAway = false;
	}

	void SlideInGamePlayButtons()
	{
		if (GameController.gameCntrlScr.isArcade)
		{
			GameplayButtonsScript.ptr.SlideInGameplayButtonsMain();
		}
	}

	void SlideOutGamePlayButtons()
	{
		if (!GameController.gameCntrlScr.isArcade)
		{
			GameplayButtonsScript.ptr.SlideOutGameplayButtonsMain();
		}
	}
}
