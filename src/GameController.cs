/*
 * Runs the menus, the arcade and training sessions, level progress and saved settings of a board
 * game where the player's cube rolls over a 4x4 grid. Button handlers such as ArcadeButton and
 * TrainingButton reset shared flags and helper processors, then set isArcade or isTraining. Update
 * polls those flags every frame: it slides the menu away through Invoke, and once the menu reports
 * it is away it spawns the player with InitiateGame or InitiateTraining. During a run Update
 * drives plate spawning, the low-health skull, coins and spike milestones. Setting gameOver makes
 * Update schedule PlayerKill and GameOverAppear. Level difficulty is loaded and saved through
 * ZPlayerPrefs, raised by LevelChecker and LevelUpProcessor, and reached by other scripts through
 * the static gameCntrlScr.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Set in Awake; other scripts reach this instance through it, and if more than one instance
	/// exists the last one to wake wins.
	/// </summary>
	public static GameController gameCntrlScr; 

	public int platformSize;
	/// <summary>
	/// Compared for exact equality with CoinsProcessor.current.secondsCount in Update, so a coin
	/// appears each time that counter reaches this value.
	/// </summary>
	public int coinApperanceGap= 10;
	public bool startGame;
	public bool startTraining;
	public bool isArcade;
	public bool isTraining;
	/// <summary>
	/// False until InitiateGame or InitiateTraining runs; while it is false Update keeps scheduling
	/// those methods.
	/// </summary>
	public bool playerOn;
	public bool gameOver;
	/// <summary>
	/// Set on every arcade frame in Update and cleared while gameOver holds; ArcadeButton does
	/// nothing while it is true, so repeated taps during a run are ignored.
	/// </summary>
	public bool inProgress;
	public bool inProgressTraining;
	public bool playerStopRight;
	public bool playerStopLeft;
	public bool playerStopForward;
	public bool playerStopBackward;
	public int arcadeLevel;

	public GameObject titleObj;
	public GameObject mainButtonsObj;

	public GameObject player;
	private GameObject playerInstance;
	private CubeRoll playerScr;


	public GameObject flashCubePrefab;

	public AudioClip playerAppear;
	public AudioClip playerAppearGongForTraining;

	public GameObject scoreObj;


	public GameObject gameOverPanel;

	public GameObject gameOverPanelTraining;

	public GameObject platesProc;
	public GameObject enemyProc;

	public GameObject spikeHazardProc;

	public GameObject giftsPanel; 


	public Text score;

	public Animator gameOverAnim;

	public GameObject healthBar;
	public float healthScaleDecFactor;
	public float healthScaleDecFactorActual;


	public int plateExplosionDelay;

	public bool enableBombDebris;

	public float enemyMoveTimeGap;
	public float spikeAppearanceFrequency;

	//calculation factors-----
	public float levelUpFrequency;
	public float levelUpFrequencyFactor;

	//-----

	public long currLevel;

	/// <summary>
	/// Seconds passed to Invoke for CreatePlatesNew once training is done; it starts at 12 on level
	/// 1 and shrinks at each level-up.
	/// </summary>
	public float plateSpawnGapNew;
	public float plateSpawnGapFactor;

	public float plateExplosionDelayNew;
	public float plateExplosionDelayFactor;

	/// <summary>
	/// Grows at each level-up and is rounded to a whole number every time.
	/// </summary>
	public float enemyDuration;
	public float enemyDurationFactor;

	public float enemyMoveTime;
	public float enemyMoveFactor;

	/// <summary>
	/// Score within the current level at which CheckEnemyEnable turns on the enemy.
	/// </summary>
	public float enemyAppearanceScore;

	public string[] enemyAppearScoreSequence= new string[] {};

	private float currScore;
	private float prevScore;
	public float prevLevelFrequency;

	public int[] plateSpawnSecondsGapArr= new int[] {};

	private PlayerHealthScript healthbarScr;

	//menu animations
	public Animator mainMenuAnimAway; 
	public Animator titleQuadAway; 
	private Animator titleQuadReturn;

	public Animator scoreAnim;

	private Animator giftsMenuAnim;

	//game over bool
	public bool gameOverDisplayed;

	public bool disableAudio;
	public bool isArcadeButtonBlocked;






	//test flash cube
	private GameObject playerTest;
	private GameObject flashCubeInstance;
	private GameObject flashCubeInstanceNew;

	private ObjectPooler flashCubePoolerScr;

	//platesprocessor
	private PlatesProcessor platesProcScr; 

	//enemyprocessor
	private EnemyProcessor enemyProcScr;

	private MainMenuScript mainMenuScr;

	private SpikesHazardScript spikesHazardScr;



	private int secondsCount;

	/// <summary>
	/// Stops Update from scheduling PlayerKill again on later game-over frames.
	/// </summary>
	bool playerKilled;

	public GameObject platesPooler;
	private ObjectPoolerAndMaterialTag platesPoolerScr;

	public string[] plateSpawnScoreMiletones=new string[]{};

	public string[] multiSpawnMileStones= new string[]{};

	public List<string> enemyMoveTimeGapMileStones= new List<string>();


	public List<string> spikeHazardScoreMilestones= new List<string>();

	/// <summary>
	/// Filled in Start before any milestone is used up, so ArcadeButton can restore the list that
	/// Update consumes.
	/// </summary>
	private List<string> spikeMilestonesCopy= new  List<string>();

	public bool isMoveButtonRequired;

	public AudioSource bkmusicSrc;

	public Text coinText;

	/// <summary>
	/// Score gained within the current level; LevelChecker compares it with levelUpFrequency and
	/// restarts it from the overflow.
	/// </summary>
	public float scoreCounter;

	public float prevScoreCounter;

	/// <summary>
	/// Raised by LevelUpProcessor; the new level values are not written here until
	/// SetAllLevelPlayerPrefs runs.
	/// </summary>
	public bool unsavedLevelUp;

	private int gameLaunchCount;

	public AudioClip hitWithHeartClip;



public bool trainingDone;

public bool spinEnabled = true; 
/// <summary>
/// Counts level-ups for the achievements in LevelChecker; no shown code resets it, so it keeps
/// counting across runs.
/// </summary>
public int levelCount;

public bool shouldGameOverCountBeReduced;

public bool enemyEnabledForCurrentLevel;

List<GameObject> ripples= new List<GameObject>();

/// <summary>
/// Below this health the skull throbs and above it the skull is hidden; at exactly this value the
/// skull's state is left as it is.
/// </summary>
public float healthWarningThreshold;



	void Awake(){
		// ZPlayerPrefs is initialised before every other step, because each read and write below
		// goes through it.
		ZPlayerPrefs.Initialize ("YOUR_PREFS_PASSWORD", "YOUR_PREFS_SALT");
		Application.targetFrameRate = 50;
		// With vSync off, Unity honours targetFrameRate, which caps the game at 50 frames per
		// second.
		QualitySettings.vSyncCount= 0;
		gameCntrlScr= this; 

		gameLaunchCount= ZPlayerPrefs.GetInt("Game Launch Count");

		// Counts the distinct days on which the game was launched. Example: the stored count is 0
		// and the stored day is 5; a launch on day 6 raises the count to 1, a launch on day 7
		// raises it to 2, and the next launch resets it to 0 and stores that day.
		if(gameLaunchCount==2)
		{

			gameLaunchCount= 0;

			ZPlayerPrefs.SetInt("Game Launch Count", gameLaunchCount);


		// Only the day of the month is stored, so the same day number in a later month counts as
		// the same day.
		int currentDate= System.DateTime.Now.Date.Day;
		ZPlayerPrefs.SetInt("Previous Date", currentDate);

		ZPlayerPrefs.Save();


		

		}
		else
		{
			
		int currentDate= System.DateTime.Now.Date.Day;
		int previousDate= ZPlayerPrefs.GetInt("Previous Date");

		// A second launch on the same day leaves the count unchanged.
		if(previousDate!= currentDate)
		{


			gameLaunchCount++;
			ZPlayerPrefs.SetInt("Game Launch Count", gameLaunchCount);

			ZPlayerPrefs.SetInt("Previous Date", currentDate);

		}
		}


	}

	int AddDate(int currDate, int prevDate)
	{

		int date= 0;
		int month= System.DateTime.Now.Date.Month;

		

		return date;
	}




	void TestFunc()
	{
		
	}

	void TestFeature1()
	{

	}

	void TestReleaseChange1()
	{

	}



	/// <summary>
	/// Works as a toggle. A stored 0 means sound is on and the volume button's second child is
	/// shown; a stored 1 means sound is off. The choice is saved at once.
	/// </summary>
	public void DisableAudio()
	{

		if(disableAudio==true)
		{
			
			disableAudio= false;
			VolumeButtonScript.ptr.secondChild.gameObject.SetActive(true); 
			ZPlayerPrefs.SetInt("Disable Audio", 0); 

		}
		else
		{

			disableAudio= true;
			VolumeButtonScript.ptr.secondChild.gameObject.SetActive(false);

			ZPlayerPrefs.SetInt("Disable Audio", 1); 
		}

		ZPlayerPrefs.Save(); 

	} 


	/// <summary>
	/// Fisher–Yates shuffle. Range(int, int) excludes its upper bound, so randomIndex lies in [i,
	/// Length-1] and an item may swap with itself. Example with 3 items: at i=0 any of the 3 slots
	/// can be picked, at i=2 only slot 2. An empty array is left unchanged.
	/// </summary>
	public void shuffleArray<T>(ref T[] items)  
	{
	    for (int i = 0; i < items.Length; i++)  
	    {
	        T tempItem = items[i];
	        int randomIndex = UnityEngine.Random.Range(i, items.Length);
	        items[i] = items[randomIndex];
	        items[randomIndex] = tempItem;
	    }
	}




	//game main button functions

	//bring about title removal and main menu removal together
	public void RemoveTitleAndMainMenu()
	{

		// In these animators the Return flag set true with Away false is the pair that moves the
		// menu off screen, as in MenuSlideAway; the opposite pair brings it back, as in
		// MainMenuReturn.
		mainMenuAnimAway.SetBool("IsMainMenuReturn", true);
		mainMenuAnimAway.SetBool("IsMainMenuAway", false);


		titleQuadAway.SetBool("IsTitleQuadReturn", true);
		titleQuadAway.SetBool("IsTitleQuadAway", false);



	}


	/// <summary>
	/// Brings back only the button menu and leaves the title animator untouched.
	/// </summary>
	public void BringBackMainMenuOnly()
	{

		mainMenuAnimAway.SetBool("IsMainMenuAway", true);
		mainMenuAnimAway.SetBool("IsMainMenuReturn", false);

	}


	public void BringbackTitleAndMainMenu()
	{

		mainMenuAnimAway.SetBool("IsMainMenuAway", true);
		mainMenuAnimAway.SetBool("IsMainMenuReturn", false);


		titleQuadAway.SetBool("IsTitleQuadAway", true);
		titleQuadAway.SetBool("IsTitleQuadReturn", false);


	}




	//---

	public void GiftsButton()
	{
		// Does nothing while the global button lock is on. The shop object is activated before
		// BringToView is called on it.
		if(ButtonsGlobalScript.ptr.enableButtons==true)
		{
		GameTextsScript.ptr.SendAwayGameTexts(); 
		CubeBuyAndSelectScript.ptr.gameObject.SetActive(true);
		CubeBuyAndSelectScript.ptr.BringToView();

		VolumeButtonScript.ptr.SlideOutMain();
		LikeOptionsScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();


		}
	}


	public void GiftsExitButton() 
	{
		// When a theme was changed, closing is handed to the theme change sequence and the shop
		// panel is not hidden here.
		if(ThemesProcessor.ptr.themeWasChanged==true)
		{
			ThemesProcessor.ptr.InitiateThemeChangeSequence();
		}
		else
		{
		CubeBuyAndSelectScript.ptr.gameObject.SetActive(false);
		GameTextsScript.ptr.BringBackGameTexts();
		CubeBuyAndSelectScript.ptr.SendAway();

		}

	}



	public void PlayButton()
	{

		PlayOptionsScript.ptr.EnableAppearMain();
	}


	public void TrainingButtonMain()
	{
		
		// Training starts only when ShowRewardedAd returns 1 and no training run is already in
		// progress.
		int adTimeDone= AdProcessorScript.ptr.ShowRewardedAd();

		if(adTimeDone==1 && inProgressTraining==false)
		{
		ThemesProcessor.ptr.InitiateTrainingThemeChangeSequence();
		}
		


	}



	/// <summary>
	/// Unlike ArcadeButton, this does not reset health, score or spike milestones and has no
	/// in-progress guard; Update picks up isTraining on the next frame.
	/// </summary>
	public void TrainingButton()
	{


		PlayOptionsScript.ptr.EnableDisappearHelpMain();


		isTraining= true;
		gameOver= false;
		gameOverDisplayed= false;
		playerOn= false;
		playerStopRight= false; 
		playerStopLeft= false;
		playerStopBackward= false; 
		playerStopForward= false;
		playerKilled= false;

		platesProcScr.ResetPlatesProcessor(); 
		enemyProcScr.ResetEnemyProcessor();

		platesPoolerScr.shufflePooledPlates();

		VolumeButtonScript.ptr.SlideOutMain();
		GoogleOptionsScript.ptr.SlideOutMain();

		GameButtonsParentScript.ptr.gameObject.SetActive(false); 


		GameplayButtonsScript.ptr.SlideInGameplayButtonsMain(); 


		// With on-screen move buttons, touch sliding is switched off so the two inputs are not
		// active together.
		if(isMoveButtonRequired==true)
		{
		CubeRoll.ptr.disableTouchSlide= true;
		MoveButtonsScript.ptr.BringInTheMoveButtons();
		MoveButtonsCosmetic.ptr.BringUpMain();
		}
		else
		{
		CubeRoll.ptr.disableTouchSlide= false;
		}


	}


	public void ArcadeButton()
	{



		if(inProgress==false)
		{


		PlayOptionsScript.ptr.EnableDisappearHelpMain();


		// Health starts full at 1 and the score at 0, but currLevel is kept, so a run continues at
		// the saved level.
		healthbarScr.healthScale= 1;
		isArcade= true;
		gameOver= false;
		gameOverDisplayed= false;
		playerOn= false;
		playerStopRight= false; 
		playerStopLeft= false;
		playerStopBackward= false; 
		playerStopForward= false;
		playerKilled= false;

		platesProcScr.score= 0;
		score.text= System.Convert.ToString(0);
		arcadeLevel= 0;

		platesProcScr.ResetPlatesProcessor(); 
		enemyProcScr.ResetEnemyProcessor();

		platesPoolerScr.shufflePooledPlates();








		ScoreProcessor.scoreProcScr.levelUpCount= 0f;




		// The list is rebuilt from the copy so that milestones used up in an earlier run apply
		// again, in their original order.
		spikeHazardScoreMilestones.Clear();

		foreach(String itemVar in spikeMilestonesCopy)
		{

		spikeHazardScoreMilestones.Add(itemVar);

		}

		ScoreProcessor.scoreProcScr.levelUpCount= 0; 
		ScoreProcessor.scoreProcScr.score.text= "0";




		VolumeButtonScript.ptr.SlideOutMain();

		GoogleOptionsScript.ptr.SlideOutMain();




		GameButtonsParentScript.ptr.gameObject.SetActive(true);
		

		GameplayButtonsScript.ptr.SlideInGameplayButtonsMain();

	

		if(isMoveButtonRequired==true)
		{
		CubeRoll.ptr.disableTouchSlide= true;
		MoveButtonsScript.ptr.BringInTheMoveButtons();
		MoveButtonsCosmetic.ptr.BringUpMain();
		}
		else
		{
		CubeRoll.ptr.disableTouchSlide= false;
		}


		currScore= 0; 
		prevScore= 0;


		//new score counting

		scoreCounter= 0;
		prevScoreCounter= 0;



		PrintAllLevelPrefs(); 

		enemyEnabledForCurrentLevel= false; 


	}
	}








	public void ResetLevelToBeginningCall()
	{

		// Only opens the reset pop-up with argument 0; the level itself is not reset here.
		ResetLevelPopUp.ptr.EnableAppearMain(0);

	}


	/// <summary>
	/// The choice is saved at once but takes effect only when TrainingButton or ArcadeButton next
	/// reads isMoveButtonRequired.
	/// </summary>
	public void ToggleControls()
	{

		
		if(isMoveButtonRequired==true)
		{


		isMoveButtonRequired= false;
		ZPlayerPrefs.SetInt("Move Button Required", 0);



		}
		else if(isMoveButtonRequired== false)
		{

		isMoveButtonRequired= true;

		ZPlayerPrefs.SetInt("Move Button Required", 1);



		}
	


		ZPlayerPrefs.Save(); 
		
		




	}



	public void OnLoveButtonClick()
	{

		print("android detected");
		Application.OpenURL("market://details?id=YOUR_APP_ID");
	

	}

	// Use this for initialization
	void Start () {

		// Components are cached once here; the later handlers use these fields without checking
		// them for null.
		healthbarScr= healthBar.GetComponent<PlayerHealthScript>();
		platesProcScr= platesProc.GetComponent<PlatesProcessor>();
		enemyProcScr= enemyProc.GetComponent<EnemyProcessor>();
		spikesHazardScr= spikeHazardProc.GetComponent<SpikesHazardScript>();


		gameOverAnim= gameOverPanel.GetComponent<Animator>();
		scoreAnim= scoreObj.GetComponent<Animator>();
		mainMenuAnimAway= mainButtonsObj.GetComponent<Animator>();
		giftsMenuAnim= giftsPanel.GetComponent<Animator>();

		mainMenuScr= mainButtonsObj.GetComponent<MainMenuScript>();

		flashCubePoolerScr= flashCubePrefab.GetComponent<ObjectPooler>();




	// The player is created once, hidden, and then reused by each run through SetActive and
	// repositioning.
	playerInstance= Instantiate(player, new Vector3(2, 1, 2), Quaternion.identity);
	titleQuadAway= titleObj.GetComponent<Animator>();
	playerInstance.SetActive(false);
	playerScr= playerInstance.GetComponent<CubeRoll>();


	platesPoolerScr= platesPooler.GetComponent<ObjectPoolerAndMaterialTag>();



	foreach(String itemVar in spikeHazardScoreMilestones)
	{

		spikeMilestonesCopy.Add(itemVar);
	}



	GetAllPlayerPrefs();

	CubeBuyAndSelectScript.ptr.gameObject.SetActive(false);


	// Started by name, so the string must match the coroutine; the sign-in is requested after a
	// one-second wait.
	StartCoroutine("GooglePlayAuthCall");

	}


	IEnumerator GooglePlayAuthCall()
	{

		yield return new WaitForSeconds(1f);


		GooglePlaySetup.ptr.GooglePlayAuth();
	}



	void IncrementTime()
	{

		secondsCount++;



		// CancelInvoke without arguments cancels every pending Invoke on this component, not only
		// this method.
		CancelInvoke();

	}


	/// <summary>
	/// Update schedules this on every frame until the menu reports it is away, so many calls can be
	/// queued; the CancelInvoke at the end drops the rest once one has run.
	/// </summary>
	void MenuSlideAway()
	{



		mainMenuAnimAway.SetBool("IsMainMenuAway", false); 
	mainMenuAnimAway.SetBool("IsMainMenuReturn", true);

	titleQuadAway.SetBool("IsTitleQuadAway", false);
	titleQuadAway.SetBool("IsTitleQuadReturn", true);



	CancelInvoke("MenuSlideAway");



	}

	/// <summary>
	/// Update schedules this on every frame while playerOn is false; setting playerOn and
	/// cancelling the queued calls makes the spawn happen once.
	/// </summary>
	void InitiateGame()
	{


		startGame= true;



	flashCubeInstance= flashCubePoolerScr.GetPooledObject();
	flashCubeInstance.SetActive(true);
	flashCubeInstance.transform.position= new Vector3(2, 0, 2);



	if(disableAudio==false)
	{
	AudioSource.PlayClipAtPoint(playerAppear, Camera.main.transform.position, 0.25f); 
	}

	// Half the cube's height puts its base on y = 0; a scale of 1 gives y = 0.5 at grid cell (2,
	// 2), the same spot as the flash cube.
	playerInstance.transform.position= new Vector3(2,playerInstance.transform.localScale.y * 0.5f,2);
	playerInstance.transform.rotation= Quaternion.identity;
	playerInstance.SetActive(true);



	playerInstance.transform.rotation= Quaternion.identity;

	playerOn= true;
	

	CancelInvoke("InitiateGame");

	}




	/// <summary>
	/// Same spawn sequence as InitiateGame, but it sets startTraining and plays the gong at volume
	/// 0.5 instead of 0.25.
	/// </summary>
	void InitiateTraining()
	{

	startTraining= true;



	flashCubeInstance= flashCubePoolerScr.GetPooledObject();
	flashCubeInstance.SetActive(true);
	flashCubeInstance.transform.position= new Vector3(2, 0, 2);

	if(disableAudio==false)
	{
	AudioSource.PlayClipAtPoint(playerAppearGongForTraining, Camera.main.transform.position, 0.5f); 
	}



	playerInstance.transform.position= new Vector3(2,playerInstance.transform.localScale.y * 0.5f,2);
	playerInstance.transform.rotation= Quaternion.identity;
	playerInstance.SetActive(true);



	playerInstance.transform.rotation= Quaternion.identity;

	playerOn= true;


	CancelInvoke("InitiateTraining");

	}


	void GameOverAppear()
	{

		// The displayed score text is parsed as an integer for the leaderboard, so it must hold
		// digits only.
		GooglePlaySetup.ptr.UpdateLeaderboard(System.Convert.ToInt32(ScoreProcessor.scoreProcScr.score.text)); 


		gameCntrlScr.scoreAnim.SetBool("IsScoreEnter", true);

		gameOverAnim.SetBool("IsGameOverAppear", false);



		GameOverNew.ptr.gameObject.SetActive(true);

		var animScr= GameOverNew.ptr.gameObject.GetComponent<Animator>();

		animScr.SetBool("EnableGameOverNew", true);




		// Once this is set, Update stops scheduling GameOverAppear, and the CancelInvoke below
		// clears the calls already queued.
		gameOverDisplayed= true;


		StartCoroutine("ShowInterstitialAdMain");


		CancelInvoke("GameOverAppear");

	}

	IEnumerator ShowInterstitialAdMain()
	{

		yield return new WaitForSeconds(2);

		AdProcessorScript.ptr.ShowAdmobInterstitial();

	}



	/// <summary>
	/// Reverses MenuSlideAway, shows the game-over panel, clears the mode flags so Update stops its
	/// start logic, and hides the player.
	/// </summary>
	void MainMenuReturn()
	{



	//main menu animator
	mainMenuAnimAway.SetBool("IsMainMenuReturn", false);
	mainMenuAnimAway.SetBool("IsMainMenuAway", true);

	//title animator; 
	titleQuadAway.SetBool("IsTitleQuadReturn", false);
	titleQuadAway.SetBool("IsTitleQuadAway", true);

	//gameOverPanel appereance animation; 



	gameOverAnim.SetBool("IsGameOverAppear", true); 






	//flagging of isArcade & isgameover

	isArcade= false;
	isTraining= false;


	startGame= false;
	startTraining= false; 



	//have player disappear visually;
	playerInstance.SetActive(false);



	CancelInvoke("MainMenuReturn");

	}






	/// <summary>
	/// Update schedules this only while playerKilled is false, and setting the flag here stops
	/// further calls.
	/// </summary>
	public void PlayerKill()
	{



	flashCubeInstanceNew= flashCubePoolerScr.GetPooledObject();
	flashCubeInstanceNew.SetActive(true);
	flashCubeInstanceNew.transform.position= new Vector3(playerInstance.transform.position.x, 0, playerInstance.transform.position.z);


	CubeRoll.ptr.disableTouchSlide= true;

	if(isMoveButtonRequired==true)
	{
	MoveButtonsScript.ptr.SendAwayTheMoveButtons();
	MoveButtonsCosmetic.ptr.SendAwayMain();
	}

	SkullScript.ptr.gameObject.SetActive(true);
	SkullScript.ptr.SkullDieMain();




	// Translate moves the cube along its own axes, far from the board, and leaves it active; its
	// rotation is then reset.
	playerInstance.transform.Translate(500, 1000, 0);

	playerInstance.transform.rotation= Quaternion.identity;

	playerKilled= true;



	CancelInvoke("PlayerKill");

	}



	//reset level player pref processor
	public void ResetLevelToPreviousSave()
	{

		// Reloads the last saved level values, so level-ups not yet saved are dropped.
		GetAllLevelPlayerPrefs(); 


	}


	void PrintAllLevelPrefs()
	{

	}




	void GetAllLevelPlayerPrefs()
	{

			// The level is stored as a float and cast back; a stored 0, as for a missing key,
			// becomes level 1.
			currLevel= (long) ZPlayerPrefs.GetFloat("Current Level");



			if(currLevel== 0)
			{

				currLevel=1;
			}




			// For levels 2 to 10 the difficulty is rebuilt by applying the level-up formula
			// currLevel-1 times to the level-one values. Other levels use the saved values instead.
			if(currLevel<11 && currLevel>1)
			{


				LevelNumTextScript.ptr.levelTxt.text= System.Convert.ToString(currLevel);

				plateSpawnGapNew=12f;
				plateExplosionDelayNew=20f;
				enemyDuration = 15f;
				enemyMoveTime = 2f;


				// Example with every factor equal to 1: each step multiplies plateSpawnGapNew by
				// about 0.632, so level 3 gives 12 → 7.58 → 4.79. enemyDuration goes 15 →
				// round(20.52) = 21, and a levelUpFrequency of 15 gives enemyAppearanceScore
				// round(7.5) = 8.
				for(int i=0; i< currLevel-1; i++)
				{


					plateSpawnGapNew= plateSpawnGapNew - (plateSpawnGapNew) / Mathf.Exp( plateSpawnGapFactor);
					plateExplosionDelayNew= plateExplosionDelayNew - plateExplosionDelayNew / Mathf.Exp(plateExplosionDelayFactor);
					enemyDuration= Mathf.Round(enemyDuration + (enemyDuration) / Mathf.Exp(enemyDurationFactor));
					enemyMoveTime = enemyMoveTime - (enemyMoveTime) / Mathf.Exp(enemyMoveFactor);
					enemyAppearanceScore = Mathf.Round(levelUpFrequency * 0.5f);
					
				}

			}
			else
			{

				LevelNumTextScript.ptr.levelTxt.text= System.Convert.ToString(currLevel);

				prevLevelFrequency= ZPlayerPrefs.GetFloat("Previous Level Up Frequency");


				plateSpawnGapNew = ZPlayerPrefs.GetFloat("Plate Spawn Gap");
				// A saved 0 cannot be told apart from a missing key, so 0 always falls back to the
				// level-one default.
				if(plateSpawnGapNew==0)
				{
					plateSpawnGapNew= 12f;
				}


				plateExplosionDelayNew = ZPlayerPrefs.GetFloat("Plate Explosion Delay");
				if(plateExplosionDelayNew==0)
				{
					plateExplosionDelayNew= 20f;
				}

				enemyDuration = ZPlayerPrefs.GetFloat("Enemy Duration");
				if(enemyDuration==0)
				{
					enemyDuration= 15f;
				}


				enemyMoveTime = ZPlayerPrefs.GetFloat("Enemy Move Time");
					if(enemyMoveTime==0)
				{
					enemyMoveTime= 2f;
				}


				enemyAppearanceScore = ZPlayerPrefs.GetFloat("Enemy Appearance Score");
				if(enemyAppearanceScore==0)
				{
					enemyAppearanceScore= 3f;
				}

			}







	}




	/// <summary>
	/// Restores the level-one values, sets enemyAppearanceScore to 10 and saves at once, so a later
	/// load starts from level 1.
	/// </summary>
	public void ResetLevelToBeginning()
	{


		currLevel=1;



				LevelNumTextScript.ptr.levelTxt.text= System.Convert.ToString(currLevel);

				plateSpawnGapNew=12f;


				plateExplosionDelayNew=20f;

				enemyDuration = 15f;

				enemyMoveTime = 2f;

				prevLevelFrequency= 0f;
				enemyAppearanceScore = 10;

		SetAllLevelPlayerPrefs();

	}








	void GetAllPlayerPrefs()
	{

		var coinMoney= ZPlayerPrefs.GetFloat("Coin Count");


		// Coin and heart counts are stored as floats and shown as they are read.
		coinText.text = coinMoney.ToString();


		

		var heartStr = ZPlayerPrefs.GetFloat("Heart Count");

		HeartCountScript.ptr.heartText.text= System.Convert.ToString(heartStr);

		var moveButtonRequired= ZPlayerPrefs.GetInt("Move Button Required"); 

		// Only a stored 0 turns the move buttons off; any other value turns them on.
		if(moveButtonRequired==0)
		{

		isMoveButtonRequired= false;

		}
		else
		{

		isMoveButtonRequired= true;


		}



		var disableAudioBool= ZPlayerPrefs.GetInt("Disable Audio");

		if(disableAudioBool==0)
		{

			disableAudio= false;

			VolumeButtonScript.ptr.secondChild.gameObject.SetActive(true);

		}
		else
		{
			disableAudio= true;
			VolumeButtonScript.ptr.secondChild.gameObject.SetActive(false);
		}



		//retrieves level as well
		GetAllLevelPlayerPrefs();




	}



		/// <summary>
		/// Writes the keys that GetAllLevelPlayerPrefs reads; currLevel is stored as a float.
		/// </summary>
		public void SetAllLevelPlayerPrefs()
	{

		ZPlayerPrefs.SetFloat("Current Level", currLevel);
		ZPlayerPrefs.SetFloat("Level Up Frequency", levelUpFrequency);
		ZPlayerPrefs.SetFloat("Plate Spawn Gap", plateSpawnGapNew);
		ZPlayerPrefs.SetFloat("Plate Explosion Delay", plateExplosionDelayNew);
		ZPlayerPrefs.SetFloat("Enemy Duration", enemyDuration);
		ZPlayerPrefs.SetFloat("Enemy Move Time", enemyMoveTime);
		ZPlayerPrefs.SetFloat("Enemy Appearance Score", enemyAppearanceScore); 

		ZPlayerPrefs.Save(); 

	}




	/// <summary>
	/// Rebuilds the difficulty for testLevel from fixed level-one values. For testLevel 1 or less
	/// the loop does not run, so currLevel is left unchanged.
	/// </summary>
	void TestLevelSet(long testLevel)

		{


				levelUpFrequency= 15f;
				plateSpawnGapNew=12f;


				plateExplosionDelayNew=20f;

				enemyDuration = 15f;

				enemyMoveTime = 2f;

				enemyAppearanceScore = 10;


			for(int i=0; i< testLevel-1; i++)
				{

					currLevel= testLevel;

					plateSpawnGapNew= plateSpawnGapNew - (plateSpawnGapNew) / Mathf.Exp( plateSpawnGapFactor);
					plateExplosionDelayNew= plateExplosionDelayNew - plateExplosionDelayNew / Mathf.Exp(plateExplosionDelayFactor);
					enemyDuration= Mathf.Round(enemyDuration + (enemyDuration) / Mathf.Exp(enemyDurationFactor));
					enemyMoveTime = enemyMoveTime - (enemyMoveTime) / Mathf.Exp(enemyMoveFactor);
					enemyAppearanceScore = Mathf.Round(levelUpFrequency * 0.5f);

				
				}



		}




	/// <summary>
	/// The difficulty values change only below level 200; the enemy is still neutralised and
	/// re-armed on every level-up.
	/// </summary>
	void LevelUpProcessor()
	{


	//level up processor
	if(currLevel<200)
	{

	//levels spawngap calculation---------------------------------------
	plateSpawnGapNew= plateSpawnGapNew - (plateSpawnGapNew) / Mathf.Exp( plateSpawnGapFactor); 
	//--------------------------------------------

	//levels spawn animation calculation-------------------------------
	plateExplosionDelayNew= plateExplosionDelayNew - plateExplosionDelayNew / Mathf.Exp(plateExplosionDelayFactor); 
	//------------------------------------------------

	//levels warn duration-------------------------


	enemyDuration= Mathf.Round(enemyDuration + (enemyDuration) / Mathf.Exp(enemyDurationFactor)); 


	//----------------------------------------------------

	//levels warn speed factor-----------------------------

	enemyMoveTime = enemyMoveTime - (enemyMoveTime) / Mathf.Exp(enemyMoveFactor);



	//---------------------------------

	//appearancescore of enemy computation------------------------------------

	enemyAppearanceScore = Mathf.Round(levelUpFrequency * 0.5f);
	//-------------------------------------------

		}


		NeutralizeEnemy(); 
		enemyEnabledForCurrentLevel= false; 


	unsavedLevelUp= true;



	//color setting mechanism; 


		ColorManager.ptr.EnvironmentColorChangeMain();


		PrintAllLevelPrefs(); 






	}


	public void CheckEnemyEnable()
	{

	// Fires only when the per-level score crosses enemyAppearanceScore on this call, from level 4
	// on, and at most once per level. Example: with 8, a move from 7 to 9 enables the enemy.
	if(prevScoreCounter< enemyAppearanceScore && scoreCounter >= enemyAppearanceScore && enemyEnabledForCurrentLevel==false && currLevel>3)
	{
		
	EnemyProcessor.ptr.EnableEnemy();

	enemyEnabledForCurrentLevel=true;


	}






	}




	void NeutralizeEnemy()
	{


	EnemyProcessor.ptr.NeutralizeEnemy(); 


	}



	   public void LevelChecker()
		{
			
		// Triggers only on the call where the counter crosses the rounded threshold, so a counter
		// that is already past it does not level up again.
		if(prevScoreCounter< Mathf.Round(levelUpFrequency)  && scoreCounter >= Mathf.Round(levelUpFrequency) )
		{

		//new score counter code

		float overlapCount= scoreCounter - levelUpFrequency;

		// Example: levelUpFrequency 15, counters 14 then 17: the overlap is 2, both counters
		// restart at 2, and the level goes from, say, 5 to 6.
		scoreCounter= 0;
		prevScoreCounter= 0;


		// The counters start from the overlap, so the overflow is carried into the next level.
		scoreCounter+= overlapCount;
		prevScoreCounter+= overlapCount;



		currLevel++;

	
		LevelNumTextScript.ptr.levelTxt.text= System.Convert.ToString(currLevel);


		// Stored before LevelUpProcessor, which recomputes enemyAppearanceScore from
		// levelUpFrequency.
		prevLevelFrequency= levelUpFrequency;


		LevelUpScript.selfPtr.EnableEntry();

		LevelUpProcessor();


		LevelUpEffectProcScript.ptr.EnableLevelUpEffect();


		if(currLevel==2)
		{
		
		GooglePlaySetup.ptr.FirstLevelAchieved();
		}


		if(currLevel==50)
		{

		GooglePlaySetup.ptr.HalfwayAchieved();

		}


		if(currLevel==100)
		{
		GooglePlaySetup.ptr.NirvanaAchieved();
		}





		// Counts level-ups rather than the level reached, so the three achievements below depend
		// on how many level-ups happened while the object lived.
		levelCount++;

		switch(levelCount)
		{

		case 3:
		GooglePlaySetup.ptr.ThreeLevelupsAchieved();
		break;
		case 6:
		GooglePlaySetup.ptr.SixLevelUpsAchieved();
		break;

		case 9:
		GooglePlaySetup.ptr.NineLevelupsAchieved();
		break;

		}




		}


		}





		public void EnableSpinning()
		{

			// Saved at once; nothing here turns spinning off again.
			ZPlayerPrefs.SetInt("Enable Spinning", 1);
			ZPlayerPrefs.Save();

			spinEnabled= true;

		}



		public void OpenThemesSection()
		{
		StartCoroutine("ThemesSectionShowSequence");



		}


		/// <summary>
		/// The whole body runs in the first frame and then yields once. GiftsButton does nothing
		/// while buttons are locked, but the effect and the page navigation still run.
		/// </summary>
		IEnumerator ThemesSectionShowSequence()
		{

		HelpPopupScript.ptr.EnableDisappearHelpMain();
		GiftsButton();
		ButtonClickEffectScript.ptr.EnableItemBuyEffectMain(1);


		GiftsPageNavScript.ptr.NavigateRight();




		yield return null;
		}



		public void OpenThemesSectionFromIntro()
		{
		StartCoroutine("ThemesSectionFromIntroSequence");



		}


		/// <summary>
		/// Same as ThemesSectionShowSequence, except that it closes a different pop-up first.
		/// </summary>
		IEnumerator ThemesSectionFromIntroSequence()
		{

		RalnotorPopupScript.ptr.EnableDisappearHelpMain();
		GiftsButton();
		ButtonClickEffectScript.ptr.EnableItemBuyEffectMain(1);

		GiftsPageNavScript.ptr.NavigateRight();

		yield return null;
		}





	// Update is called once per frame
	void Update () {



		// On Android the back button is reported as Escape, so it also quits the game.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();

		}





		//to start the main game

		if(isTraining==true)
		{


			inProgressTraining = true;

			if(mainMenuScr.mainMenuAway==false)
			{
				Invoke("MenuSlideAway", 0.25f);
			}

			// The spawn is scheduled only after the menu reports it is away, so the player appears
			// after the menu has left.
			if(mainMenuScr.mainMenuAway==true && playerOn==false)
			{
				Invoke("InitiateTraining", 0.5f);
			}
		}


		if(isArcade==true)
		{

			inProgress= true;

	 

			if(mainMenuScr.mainMenuAway==false)
			{
				Invoke("MenuSlideAway", 0.25f);
			}

			if(mainMenuScr.mainMenuAway==true && playerOn==false)
			{
				Invoke("InitiateGame", 0.5f);
			}
		}



		//game over processor-----

		if(gameOver==true)
		{

			// Both calls are scheduled on each game-over frame until GameOverAppear sets
			// gameOverDisplayed.
			if(gameOverDisplayed==false)
			{

				// The kill is skipped when the player cube reports restCube.
				if(playerKilled==false && playerScr.restCube==false)
				{
					Invoke("PlayerKill", 0f); 

				}

				if(inProgressTraining==true)
				{

				shouldGameOverCountBeReduced= true;

				}



				Invoke("GameOverAppear", 0.5f); 

			}




		// Cleared on every frame while gameOver holds, which lets ArcadeButton start a new run.
		inProgress = false;
		inProgressTraining= false; 

		startGame= false;
		startTraining= false; 



			if(SkullScript.ptr.isThrobbing==true)
			{
				SkullScript.ptr.isThrobbing= false; 
				SkullScript.ptr.gameObject.SetActive(false);
			}


		}
			//-----------

			//new training workflow-------------



			if(gameOver)
			{

				// Cancels queued plate spawns on every game-over frame, so none fire after the run
				// ends.
				PlatesProcessor.platesProcScr.CancelInvoke("CreatePlatesNew"); 


				PlatesProcessor.platesProcScr.StopTrainigModeCoroutine();



			}


			// trainingStarted makes the training plates start only once per run; the quads are
			// fetched the first time they are needed.
			if(startTraining==true && PlatesProcessor.platesProcScr.trainingStarted==false)
			{

				PlatesProcessor.platesProcScr.trainingStarted= true;

				PlatesProcessor.platesProcScr.trainingCubeCount= 0;

				if(PlatesProcessor.platesProcScr.gotQuads==false)
				{

					PlatesProcessor.platesProcScr.GetQuadsAndPlayer(); 
				}



				PlatesProcessor.platesProcScr.CreatePlatesForTraining();



			}



			//new training workflow ends here; 





		//give player cubes

		if(startGame==true && PlatesProcessor.platesProcScr.platesSpawnEnabled==true)
		{

			// The skull starts throbbing when health drops below the threshold and is hidden when
			// health rises above it; isThrobbing keeps each change to a single call.
			if(CubeRoll.ptr.playerHealth < healthWarningThreshold && SkullScript.ptr.isThrobbing==false)
			{
			 SkullScript.ptr.gameObject.SetActive(true);
			 SkullScript.ptr.SkullExpandMain();
			 SkullScript.ptr.isThrobbing= true; 

			}

			if(CubeRoll.ptr.playerHealth > healthWarningThreshold && SkullScript.ptr.isThrobbing==true)
			{
				
				SkullScript.ptr.isThrobbing= false;
				SkullScript.ptr.gameObject.SetActive(false);
			}








			if(PlatesProcessor.platesProcScr.gotQuads==false)
			{

				PlatesProcessor.platesProcScr.GetQuadsAndPlayer(); 
			}

			// An arcade run first goes through StartTrainingMode until trainingDone is true. After
			// that, each frame in which trainingStarted is false schedules CreatePlatesNew after
			// plateSpawnGapNew seconds.
			if(trainingDone==false && PlatesProcessor.platesProcScr.trainingStarted==false)
			{
				PlatesProcessor.platesProcScr.trainingStarted= true; 
				PlatesProcessor.platesProcScr.StartTrainingMode();

			}
			else if(trainingDone==true && PlatesProcessor.platesProcScr.trainingStarted== false)
			{

				PlatesProcessor.platesProcScr.Invoke("CreatePlatesNew", gameCntrlScr.plateSpawnGapNew); 

			}


			// A count of 16 means every tile of the 4x4 board is free. Before any score, the
			// first spawn is delayed by 1.5 seconds; after that it runs at once.
			if(PlatesProcessor.platesProcScr.list.Count==16)
			{

				if(ScoreProcessor.scoreProcScr.score.text=="0")
				{

				PlatesProcessor.platesProcScr.Invoke("CreatePlatesNew", 1.5f); 

				}
				else
				{
				PlatesProcessor.platesProcScr.Invoke("CreatePlatesNew", 0f); 
				}
			}







		}




		//hazards frequency processed here



		if(startGame==true && isArcade==true)
		{

			// The coin timer advances once per frame here, and a coin is created when its counter
			// equals coinApperanceGap exactly, for example at 10 with the default.
			CoinsProcessor.current.IncrementTimeMain();

			if(CoinsProcessor.current.secondsCount== coinApperanceGap)
			{
				
				CoinsProcessor.current.secondsCount= 0; 

				CoinsProcessor.current.CreateCoin();
				
			}

			// A spike is added when the score reaches the next milestone, which is used up then.
			if(spikeHazardScoreMilestones.Count> 0 && System.Convert.ToInt32(score.text)>= System.Convert.ToInt32(spikeHazardScoreMilestones[0]))
			{
				// Only the first milestone is checked, so a score that jumps past two milestones
				// adds the second spike on the next frame; both values are parsed as integers.
				spikeHazardScoreMilestones.RemoveAt(0);
				spikesHazardScr.AddSpike();
			}





		}






	} // update ends here;




}
