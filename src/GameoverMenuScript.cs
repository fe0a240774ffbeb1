/*
 * Runs the end-of-game sequence. It plays the game over animation, saves the high score and coin
 * count, and shows the high score panel with applause when the score beats the stored best. It
 * then returns to the main menu and resets the level. It also decides when an interstitial ad is
 * shown, and it slides out the gameplay buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameoverMenuScript : MonoBehaviour {

	public static GameoverMenuScript ptr;

	public bool gameoverAway;
	public GameObject mainMenu;
	public GameObject gameCntrl;
	public int count;

	public AudioClip applause;

	void Awake(){
		ptr = this;
		count = 0;
	}

	void DisplayInterstitialAd(){
		
		// Shows an ad on every third counted game over: count goes 0, 1, 2, and at 2 the ad plays
		// and count resets to 0. When the controller's flag is set, this game over is skipped, the
		// flag is cleared and count is left unchanged.
		if(!GameController.gameCntrlScr.shouldGameOverCountBeReduced){
			if(count == 2){
				
				AdProcessorScript.ptr.ShowAdmobInterstitial();
				count = 0;
			}
			else{
				count++;
			}
		}
		else{
			GameController.gameCntrlScr.shouldGameOverCountBeReduced = false;
		}


	}
	/// <summary>
	/// StartCoroutine runs this body at once up to its first yield. The stored score read below is
	/// therefore still the old best, because SetGameoverAwayBoolTrue writes the new one only after
	/// StartCoroutine returns.
	/// </summary>
	IEnumerator SetGameoverAwayBoolTrueEnumerator(){
		
		gameoverAway = true;
		GameController.gameCntrlScr.gameOverAnim.SetBool("IsGameOverAppear", true);
		Animator gameOverNewAnim = GameOverNew.ptr.gameObject.GetComponent<Animator>();
		gameOverNewAnim.SetBool("EnableGameOverNew", false);
		GameOverNew.ptr.gameObject.SetActive(false);

		int storedScore = ZPlayerPrefs.GetInt("Cubemash_Score");

		if(storedScore < System.Convert.ToInt32(ScoreProcessor.scoreProcScr.score.text)){
			
			HighScorePanelScript.ptr.scoreText.text = ScoreProcessor.scoreProcScr.score.text;
			HighScorePanelScript.ptr.gameObject.SetActive(true);

			if(!GameController.gameCntrlScr.disableAudio){
				AudioSource.PlayClipAtPoint(applause, Camera.main.transform.position, 1.0f);
			}

			// WaitUntil polls BackButtonReturn once per frame and holds the rest of the sequence
			// until it returns true.
			yield return new WaitUntil(HighScorePanelScript.ptr.BackButtonReturn);
			HighScorePanelScript.ptr.gameObject.SetActive(false);

		}
		// MainMenuReturn fires half a second later, while the level reset below runs in the same
		// frame.
		GameController.gameCntrlScr.Invoke("MainMenuReturn", 0.5f);

		GameController.gameCntrlScr.ResetLevelToPreviousSave();
	}

	void SetGameoverAwayBoolTrue(){
		StartCoroutine("SetGameoverAwayBoolTrueEnumerator");
		GameController.gameCntrlScr.levelCount = 0;
		// Convert.ToInt32 throws on coin text that is not a number; the parsed value is written
		// back as a plain integer string and saved as a float.
		int coins = System.Convert.ToInt32(CoinsProcessor.current.coinText.text);
		CoinsProcessor.current.coinText.text = coins.ToString();

		int highscore = ZPlayerPrefs.GetInt("Cubemash_Score");

		if(highscore < System.Convert.ToInt32(ScoreProcessor.scoreProcScr.score.text)){
			ZPlayerPrefs.SetInt("Cubemash_Score", System.Convert.ToInt32(ScoreProcessor.scoreProcScr.score.text));
			ZPlayerPrefs.Save();
		}

		ZPlayerPrefs.SetFloat("Coin Count", coins);
		ZPlayerPrefs.Save();

		
	}

	void SetGameoverAwayBoolFalse(){
		gameoverAway = false;
	}

	void SlideOutGameplayButtons(){
		GameplayButtonsScript.ptr.SlideOutGameplayButtonsMain();
	}
}
