/*
 * Connects the game to Google Play Games through Unity's Social API. Awake activates the Play
 * Games platform so that Social calls go to it. GooglePlayAuth signs the player in and records the
 * result in logInStatus. Each achievement method unlocks its achievement by reporting 100 percent
 * progress, but only after a successful sign-in. Scores go to the high score leaderboard. The
 * three-combo achievement is also remembered in player prefs, so later sessions stop reporting it
 * once a report has succeeded.
 */
using UnityEngine;


public class GooglePlaySetup : MonoBehaviour {
	public static GooglePlaySetup ptr;


	/// <summary>
	/// Holds 0 until GooglePlayAuth's callback runs, then 1 on success or 2 on failure;
	/// achievements are reported only when it is 1.
	/// </summary>
	public int logInStatus;

	/// <summary>
	/// Cached copy of the THREE_COMBO_STATUS pref; any nonzero value suppresses ThreeComboAchieved.
	/// </summary>
	int threeComboStat;


	string ach_training = "ACHIEVEMENT_ID_TRAINING";


	string leaderboard = "LEADERBOARD_ID_MAIN";
	string levelsLeaderboard = "LEADERBOARD_ID_LEVELS";
	string highScoreLeaderboard = "LEADERBOARD_ID_HIGH_SCORE";

	string ach_firstLevelUp = "ACHIEVEMENT_ID_FIRST_LEVEL_UP";
	string ach_halfWay = "ACHIEVEMENT_ID_HALF_WAY";
	string ach_Nirvana = "ACHIEVEMENT_ID_NIRVANA";
	string ach_killingSpree = "ACHIEVEMENT_ID_KILLING_SPREE";
	string ach_threeCombo = "ACHIEVEMENT_ID_THREE_COMBO";
	string ach_sixCombo = "ACHIEVEMENT_ID_SIX_COMBO";
	string ach_Dizzy = "ACHIEVEMENT_ID_DIZZY";
	string ach_FirstCube = "ACHIEVEMENT_ID_FIRST_CUBE";
	string ach_ThreLevelUps = "ACHIEVEMENT_ID_THREE_LEVEL_UPS";
	string ach_SixLevelUps = "ACHIEVEMENT_ID_SIX_LEVEL_UPS";
	string ach_NineLevelUps = "ACHIEVEMENT_ID_NINE_LEVEL_UPS";
	string ach_HelloDarkcube = "ACHIEVEMENT_ID_HELLO_DARKCUBE";
	string ach_PowerOfSpin = "ACHIEVEMENT_ID_POWER_OF_SPIN";
	string ach_grapevine_theme = "ACHIEVEMENT_ID_GRAPEVINE_THEME";
	string ach_paccube_theme = "ACHIEVEMENT_ID_PACCUBE_THEME";
	string ach_peacemaker_theme = "ACHIEVEMENT_ID_PEACEMAKER_THEME";


	void Awake(){
		ptr = this;
		// Activate makes Play Games the active Social platform, so the Social calls in this class
		// go to it rather than to Unity's default.
		GooglePlayGames.PlayGamesPlatform.Activate ();
	}

	// Use this for initialization
	void Start () {
		threeComboStat = ZPlayerPrefs.GetInt("THREE_COMBO_STATUS");
	}


	public void UpdateLeaderboardMain(){
		GooglePlayGames.PlayGamesPlatform.Activate ();

		// The score is reported whether authentication succeeded or not, and this path does not
		// check logInStatus. When the score text is not a number, TryParse leaves scoreValue at 0
		// and 0 is reported.
		Social.localUser.Authenticate ((bool success) => {
			int scoreValue;
			int.TryParse(ScoreProcessor.scoreProcScr.score.text, out scoreValue);
			UpdateLeaderboard(scoreValue);
		});	
	}

	public void UpdateLeaderboard(long level){
		// Sends the value to highScoreLeaderboard; the result callback is empty, so a failed
		// report goes unnoticed.
		Social.ReportScore (level, highScoreLeaderboard, (bool success) => {
		});
	}

	public void ShowMainLeaderboard(){

		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(highScoreLeaderboard);
	}

	public void ShowMainAchievements(){
		Social.ShowAchievementsUI();
	}
	
	public void TrainingAchieved(){
		if (logInStatus == 1) {
		// Progress of 100 fully unlocks the achievement; each Achieved method below follows this
		// same guard-and-report pattern.
		Social.ReportProgress (ach_training, 100.0f, (bool success) => {
			print ("training achievement");
		});
		}
	}

	public void GrapevineThemeAchieved(){
		if(logInStatus == 1){
			Social.ReportProgress (ach_grapevine_theme, 100.0f, (bool success) => {
				print ("grapevine theme achievement");
			});
		}
	}

	public void PaccubeThemeAchieved(){
		if(logInStatus == 1){
			Social.ReportProgress (ach_paccube_theme, 100.0f, (bool success) => {
				print ("pac-cube theme achievement");
			});
		}
	}

	public void PeacemakerThemeAchieved(){
		if(logInStatus == 1){
			Social.ReportProgress (ach_peacemaker_theme, 100.0f, (bool success) => {
				print ("peacemaker theme achievement");
			});
		}
	}

	public void FirstLevelAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_firstLevelUp, 100.0f, (bool success) => {
				print ("first level-up achievement");
			});
		}
	}

	public void HalfwayAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_halfWay, 100.0f, (bool success) => {
				print ("half-way achievement");
			});
		}
	}

	public void NirvanaAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_Nirvana, 100.0f, (bool success) => {
				print ("nirvana achievement");
			});
		}
	}

	public void KillingSpreeAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_killingSpree, 100.0f, (bool success) => {
				print ("killing spree achievement");
			});
		}
	}

	public void SixComboAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_sixCombo, 100.0f, (bool success) => {
				print ("six-combo achievement");
			});
		}
	}

	public void ThreeComboAchieved(){
		// The stored flag is set once the report succeeds. threeComboStat is read only in Start,
		// so the flag takes effect from the next session.
		if (threeComboStat == 0 && logInStatus == 1) {
			Social.ReportProgress (ach_threeCombo, 100.0f, (bool success) => {
				print ("six-combo achievement");
				if (success) {
					ZPlayerPrefs.SetInt("THREE_COMBO_STATUS", 1);
				}
			});
		}
	}

	public void DizzyAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_Dizzy, 100.0f, (bool success) => {
				print ("dizzy achievement");
			});
		}
	}

	public void MyFirstCubeAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_FirstCube, 100.0f, (bool success) => {
				print ("first cube achievement");
			});
		}
	}

	public void HelloDarkcubeAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_HelloDarkcube, 100.0f, (bool success) => {
				print ("hello darkcube achievement");
			});
		}
	}

	public void ThreeLevelupsAchieved(){
		if (logInStatus == 1) {
			
			Social.ReportProgress (ach_ThreLevelUps, 100.0f, (bool success) => {
				print ("three level-ups achievement");
			});
		}
	}

	public void SixLevelUpsAchieved(){
		if (logInStatus == 1) {
			
			Social.ReportProgress (ach_SixLevelUps, 100.0f, (bool success) => {
				print ("six level-ups achievement");
			});
		}
	}

	public void NineLevelupsAchieved(){
		if (logInStatus == 1) {
			
			Social.ReportProgress (ach_NineLevelUps, 100.0f, (bool success) => {
				print ("nine level-ups achievement");
			});
		}
	}

	public void PowerOfSpinAchieved(){
		if (logInStatus == 1) {
			Social.ReportProgress (ach_PowerOfSpin, 100.0f, (bool success) => {
				print ("power of spin achievement");
			});
		}
	}

	public void GooglePlayAuth(){
		print ("Google Auth");
		// This call needs to be made before we can proceed to other calls in the Social API
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				print ("Social authentication success");
				// Success enables achievement reporting; a failure stores 2, which blocks
				// reporting just as never signing in does.
				logInStatus = 1;
				// Authentication successful
			} else {
				print ("Social authentication failure");
				logInStatus = 2;
				// Authentication failed
			}
		});
	}

	public void RateGame(){
		// Opens the game's store listing through Application.OpenURL, which passes the link to the
		// platform.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.RalnotorGames.Cubemash");
	}
}
