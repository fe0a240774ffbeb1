/*
 * Drives whole arcade runs through typed commands and checks their rules: the cube's start tile
 * and rolls, scoring, combos, hearts, the health drain, level-ups, enemies, game over, pausing,
 * exiting and power-ups. Each test builds a fresh scene on its own prefs with Play.Start, opens a
 * run with Board.Arcade, then alternates Play.Do commands with reads of the game's static
 * pointers. Board.Plate and Board.CatchOne put plates beside or under the cube, so a roll or a
 * wait sets up each case. Tile indices follow Board.Tile: with x and z among -6, -2, 2, 6, the
 * index is the z row times four plus the x column, from 0 to 15.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArcadeTests
{
	/// <summary>
	/// Shorthands for the game's singletons. They are read anew on each use, so they follow the
	/// scene that each Play.Start rebuilds.
	/// </summary>
	static GameController Gc => GameController.gameCntrlScr;
	static PlatesProcessor Pp => PlatesProcessor.platesProcScr;
	static string Score => ScoreProcessor.scoreProcScr.score.text;
	static string Coins => ScoreProcessor.scoreProcScr.coins.text;

	[Fact]
	public void ArcadeRunStartsAndPlatesAppearOnFreeTiles()
	{
		Play.Start();
		Board.Arcade();
		// Two seconds in, the first plates are out.
		Play.Do("wait 2");
		Assert.True(Gc.mainButtonsObj.GetComponent<MainMenuScript>().mainMenuAway);
		// The cube starts on tile 10, at x 2 and z 2.
		Assert.Equal(new Vector3(2, 2, 2), Board.You);
		var plates = UnityEngine.Object.FindObjectsOfType<PlateExploder>();
		Assert.Equal(3, plates.Length);
		var pool = Pp.platePoolerObj.GetComponent<ObjectPoolerAndMaterialTag>().pooledObjects;
		Assert.All(plates, p => Assert.Contains(p.gameObject, pool));
		Assert.All(plates, p => Assert.Contains(p.tag, new[] { "red", "blue", "green", "orange", "yellow", "purple" }));
		// Three plates are out and 13 tile indices are left in the free list.
		Assert.Equal(13, Pp.list.Count);
		Assert.Contains("you: at 2,2", Play.Do("show"));
		// Clicking the arcade button again mid-run leaves the occupied tiles as they were. ToList
		// takes a copy to compare against.
		var taken = Pp.occList.ToList();
		Play.Do("click GameController.ArcadeButton", "wait 0.5");
		Assert.Equal(taken, Pp.occList);

		// Pools of the default size, 64, run past the seven entries and start again from the first.
		var plates64 = new GameObject("Plates64").AddComponent<ObjectPoolerAndMaterialTag>();
		var grapes64 = new GameObject("Grapes64").AddComponent<ObjectPoolerAndTag>();
		// Both test pools clone the scene plate pool's prefab. Start is then called directly to
		// fill them.
		plates64.pooledObject = grapes64.pooledObject = Pp.platePoolerObj.GetComponent<ObjectPoolerAndMaterialTag>().pooledObject;
		plates64.baseMaterial = new Material("Plates64");
		plates64.Start();
		grapes64.Start();
		Assert.Equal(24, plates64.pooledObjects.Count(p => p.tag == "red"));
		Assert.Equal(24, grapes64.pooledObjects.Count(p => p.tag == "purple"));
	}

	[Fact]
	public void KeysAndTouchesRollAndSpinTheCubeAndTheEdgeStopsIt()
	{
		Play.Start();
		Board.Arcade();
		// The camera follows the cube, so its position is kept to see it move.
		Vector3 camera = Camera.main.transform.position;
		// up rolls one 4-unit tile toward +x: (2,2,2) becomes (6,2,2).
		Play.Do("key up 0.1", "wait 0.3");
		Assert.Equal(new Vector3(6, 2, 2), Board.You);
		Assert.NotEqual(camera, Camera.main.transform.position);
		// At x 6, another up would reach 10, off the board, so the cube stays put.
		Play.Do("key up 0.1", "wait 0.3");
		Assert.Equal(new Vector3(6, 2, 2), Board.You);
		// left rolls toward +z: (6,2,2) becomes (6,2,6).
		Play.Do("key left 0.1", "wait 0.3");
		Assert.Equal(new Vector3(6, 2, 6), Board.You);
		// space spins the cube in place: the face that pointed +x now points -z.
		string east = Board.Face(Vector3.right);
		Play.Do("key space 0.05", "wait 0.3");
		Assert.Equal(east, Board.Face(Vector3.back));
		// This swipe toward smaller screen coordinates rolls toward -x, to (2,2,6).
		Play.Do("swipe 500 500 400 400", "wait 0.3");
		Assert.Equal(new Vector3(2, 2, 6), Board.You);
		east = Board.Face(Vector3.right);
		// A tap spins the cube as the space key does.
		Play.Do("tap 300 300", "wait 0.3");
		Assert.Equal(east, Board.Face(Vector3.back));
	}

	[Fact]
	public void MoveButtonsRollTheCubeWhenChosenAndSwipesDoNot()
	{
		Play.Start();
		// The toggle saves the move-button choice before the run starts.
		Play.Do("click GameController.ToggleControls");
		Assert.Equal(1, PlayerPrefs.GetInt("Move Button Required"));
		Board.Arcade();
		Assert.Contains("MoveButtons", Play.Do("show"));
		// Button 0 rolls toward -z: (2,2,2) becomes (2,2,-2).
		Play.Do("click MoveButtonsScript.SendButtonCall 0", "wait 0.3");
		Assert.Equal(new Vector3(2, 2, -2), Board.You);
		// While buttons are required, a swipe does not move the cube.
		Play.Do("swipe 500 500 400 400", "wait 0.3");
		Assert.Equal(new Vector3(2, 2, -2), Board.You);
		// Exiting returns to the menu and hides the buttons. Toggling the choice back off keeps
		// them hidden on the next run.
		Play.Do("click ExitCurrentGameScript.EnableAppearMain", "click ExitCurrentGameScript.ExitCurrentGame", "wait 8");
		Assert.DoesNotContain("MoveButtons", Play.Do("show"));
		Play.Do("click GameController.ToggleControls");
		Board.Arcade();
		Assert.DoesNotContain("MoveButtons", Play.Do("show"));
	}

	[Fact]
	public void CatchingAPlateScoresByItsStateAndFreesItsTile()
	{
		Play.Start();
		Board.Arcade();
		float health = PlayerHealthScript.ptr.healthScale;
		Board.CatchOne();
		Assert.Equal("1", Score);
		// A catch must not cost health: the bar may rise, but it must not drop by more than 0.01.
		Assert.True(PlayerHealthScript.ptr.healthScale > health - 0.01f);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<plusoneCreator>(), p => p.name.StartsWith("PlusOne"));
		// Board.Tile's formula, applied to the cube's own tile: the plate it landed on is freed
		// back to the free list and leaves the occupied list.
		int tile = Mathf.RoundToInt((Board.You.z + 6) / 4) * 4 + Mathf.RoundToInt((Board.You.x + 6) / 4);
		Assert.Contains(tile, Pp.list);
		Assert.DoesNotContain(tile, Pp.occList);
		// A plate about to blow up is worth 3.
		var way = Board.Next();
		var target = Board.You + way.way * 4;
		// The plate takes the colour of the face that will land on it.
		var plate = Board.Plate(target.x, target.z, Board.Face(way.way));
		// 22.6 s after it appears, the plate is in the OnTheEdge state. Rolling onto it then takes
		// the score from 1 to 4.
		Play.Do("wait 22.6");
		Assert.Equal("OnTheEdge", plate.GetComponent<PlateExploder>().plateState);
		Play.Do("key " + way.key + " 0.1", "wait 0.2");
		Assert.Equal("4", Score);
	}

	[Fact]
	public void AMismatchSquishesInTheOtherThemesAndTheScoreStaysAtZeroOrAbove()
	{
		// Theme 1 is chosen through the saved prefs.
		Play.Start("CURRENT_THEME_INDEX=1");
		Board.Arcade();
		// The plate on tile 11 (x 6, z 2) gets the colour of the face pointing -x, while rolling
		// up lands the +x face on it, so it mismatches.
		Board.Plate(6, 2, Board.Face(Vector3.left));
		Play.Do("key up 0.1", "wait 0.2");
		// The mismatch does not take the score below zero. A minus-one effect shows, and tile 11
		// is freed.
		Assert.Equal("0", Score);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<MinusOneCreatorScript>(), m => m.gameObject.activeInHierarchy);
		Assert.Contains(2 * 4 + 3, Pp.list);
		Board.CatchOne();
		Assert.Equal("1", Score);
		// The opposite face's colour mismatches and takes the score from 1 back to 0.
		Board.CatchOne(Board.Face(-Board.Next().way));
		Assert.Equal("0", Score);
		// None of this counts toward a level-up.
		Assert.Equal(0, ScoreProcessor.scoreProcScr.levelUpCount);
	}

	[Fact]
	public void QuickCatchesPayCombos()
	{
		Play.Start();
		Board.Arcade();
		// Three catches in quick succession pay 2 coins and show the three-times effect. Three
		// more bring the total to 7 and show the four-times effect.
		for (int i = 0; i < 3; i++) Board.CatchOne();
		Assert.Equal("2", Coins);
		Assert.True(ThreeXScript.ptr.transform.GetChild(0).gameObject.activeSelf);
		for (int i = 0; i < 3; i++) Board.CatchOne();
		Assert.Equal("7", Coins);
		Assert.True(FourXScript.ptr.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void AnExplodingPlateCostsAHeartOrTheRun()
	{
		Play.Start("Heart%20Count=1");
		Board.Arcade();
		float cameraHeight = Camera.main.transform.position.y;
		// The plate sits under the idle cube on tile 10, so it is never caught.
		var plate = Board.Plate(2, 2, Board.Face(Vector3.up));
		// At 23.3 s the plate is in the Death state. 0.2 s later it is gone and its tile is free.
		Play.Do("wait 23.3");
		Assert.Equal("Death", plate.GetComponent<PlateExploder>().plateState);
		Play.Do("wait 0.2");
		Assert.False(plate.activeInHierarchy);
		Assert.Contains(4 * 2 + 2, Pp.list);
		// The one heart is spent and saved as 0. The cube turns invincible and the run goes on.
		Assert.Equal("0", HeartCountScript.ptr.heartText.text);
		Assert.Equal(0, PlayerPrefs.GetFloat("Heart Count"));
		Assert.True(CubeRoll.ptr.isInvincible);
		Assert.False(Gc.gameOver);
		// The explosion's shake leaves the camera where it was.
		Play.Do("wait 2.5");
		Assert.Equal(cameraHeight, Camera.main.transform.position.y, 3);

		// With no hearts this time, the same explosion ends the run by 23.6 s.
		Play.Start();
		Board.Arcade();
		Board.Plate(2, 2, Board.Face(Vector3.up));
		Play.Do("wait 23.6");
		Assert.True(Gc.gameOver);
	}

	[Fact]
	public void HealthDrainsTheSkullWarnsAndAnEmptyBarEndsTheRun()
	{
		// Hearts for the plates that blow up under the idle cube.
		Play.Start("Heart%20Count=9");
		Board.Arcade();
		// After 10 s, health is between 75 and 85 and the skull is still.
		Play.Do("wait 10");
		Assert.InRange(CubeRoll.ptr.playerHealth, 75, 85);
		Assert.False(SkullScript.ptr.isThrobbing);
		// At 38 s, health is between 20 and 29: the skull throbs, the alarm light is red and the
		// run is still on.
		Play.Do("wait 28");
		Assert.True(SkullScript.ptr.isThrobbing);
		Assert.InRange(CubeRoll.ptr.playerHealth, 20, 29);
		Assert.True(AlarmLightScript.ptr.GetComponent<Renderer>().material.color == new Color(1, 0, 0, 0));
		Assert.True(SkullScript.ptr.gameObject.activeSelf);
		Assert.False(Gc.gameOver);
		// By 53 s the bar is empty and the run is over.
		Play.Do("wait 15");
		Assert.True(Gc.gameOver);

		// Catches while the bar lags behind its target don't lift it past full, where it stops draining.
		Play.Start("Heart%20Count=9");
		Board.Arcade();
		// The catches come 0.5 s and 1.3 s in, while the bar is still moving toward its target.
		Play.Do("wait 0.5");
		Board.CatchOne();
		Play.Do("wait 0.8");
		Board.CatchOne();
		Play.Do("wait 60");
		Assert.True(Gc.gameOver);
	}

	[Fact]
	public void ReachingTheLevelUpScoreRaisesTheLevelAndTheDifficulty()
	{
		Play.Start();
		Board.Arcade();
		// The 15th catch reaches the level-up score, so 14 catches leave the level at 1.
		for (int i = 0; i < 14; i++) Board.CatchOne();
		Assert.Equal("1", LevelNumTextScript.ptr.levelTxt.text);
		Board.CatchOne();
		Assert.Equal("2", LevelNumTextScript.ptr.levelTxt.text);
		Assert.True(LevelUpScript.selfPtr.gameObject.activeSelf);
		// The new level shortens the plate spawn gap, the explosion delay and the enemy move time.
		Assert.True(Gc.plateSpawnGapNew < 12 && Gc.plateExplosionDelayNew < 20 && Gc.enemyMoveTime < 2);
		// After 3 s the level-up popup is gone.
		Play.Do("wait 3");
		Assert.False(LevelUpScript.selfPtr.gameObject.activeSelf);
	}

	[Fact]
	public void FromLevelFourAnEnemyComesForThePlayer()
	{
		// Level 4 is restored from the prefs.
		Play.Start("Current%20Level=4");
		Board.Arcade();
		// The enemy comes with the 8th catch, not the 7th.
		for (int i = 0; i < 7; i++) Board.CatchOne();
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<EnemyAI>());
		Board.CatchOne();
		var enemy = Assert.Single(UnityEngine.Object.FindObjectsOfType<EnemyAI>());
		// Its distance to the cube shrinks over 3 s, and 15 s later it has ended the run.
		float distance = (enemy.transform.position - Board.You).magnitude;
		Play.Do("wait 3");
		Assert.True((enemy.transform.position - Board.You).magnitude < distance);
		Play.Do("wait 15");
		Assert.True(Gc.gameOver);

		// A level-up (at 15) neutralises it; the next (at 30) neutralises the same enemy, come back, once.
		Play.Restart();
		Board.Arcade();
		for (int i = 0; i < 8; i++) Board.CatchOne();
		enemy = Assert.Single(UnityEngine.Object.FindObjectsOfType<EnemyAI>());
		for (int i = 0; i < 7; i++) Board.CatchOne();
		Assert.Equal("5", LevelNumTextScript.ptr.levelTxt.text);
		// The level-up freezes the enemy. Its turn while rising is measured, and 3 s later it is
		// inactive.
		Assert.True(enemy.freeze);
		float spin = Spin(enemy);
		Play.Do("wait 3");
		Assert.False(enemy.gameObject.activeSelf);
		for (int i = 0; i < 8; i++) Board.CatchOne();
		// The next enemy is the same object back again. The level-up at 30 must turn it by the
		// same amount, to three decimals.
		Assert.Same(enemy, Assert.Single(UnityEngine.Object.FindObjectsOfType<EnemyAI>()));
		for (int i = 0; i < 7; i++) Board.CatchOne();
		Assert.Equal("6", LevelNumTextScript.ptr.levelTxt.text);
		Assert.Equal(spin, Spin(enemy), 3);
	}

	/// <summary>How far a neutralised enemy turns while it rises.</summary>
	static float Spin(EnemyAI enemy)
	{
		// Samples the enemy's up vector 1.6 s in and again 0.4 s later. The length of their
		// difference grows with how far it turned in between.
		Play.Do("wait 1.6");
		Vector3 up = enemy.transform.rotation * Vector3.up;
		Play.Do("wait 0.4");
		return (enemy.transform.rotation * Vector3.up - up).magnitude;
	}

	[Fact]
	public void GameOverSavesTheBestScoreAndCoinsAndReturnsToTheMenu()
	{
		// A best score of 1 is already saved, so 15 must replace it.
		Play.Start("Cubemash_Score=1");
		Board.Arcade();
		for (int i = 0; i < 15; i++) Board.CatchOne();
		Assert.Equal("2", LevelNumTextScript.ptr.levelTxt.text);
		// With no hearts, a plate under the idle cube explodes and ends the run by 24 s.
		Board.Plate(Board.You.x, Board.You.z, Board.Face(Vector3.up));
		Play.Do("wait 24");
		Assert.True(Gc.gameOver);
		Assert.Contains("GameOverPanel", Play.Do("show"));
		// 3 s after game over, the best score and the shown coin count are saved and the
		// high-score panel shows 15. It is still up 2 s later.
		Play.Do("wait 3");
		Assert.Equal(15, PlayerPrefs.GetInt("Cubemash_Score"));
		Assert.Equal(int.Parse(Coins), PlayerPrefs.GetFloat("Coin Count"));
		Assert.Contains("HighScorePanel: Best 15", Play.Do("show"));
		Play.Do("wait 2");
		Assert.Contains("HighScorePanel", Play.Do("show"));
		// Back returns to the menu with level 1 shown, and a new arcade run starts with the cube
		// active.
		Play.Do("click HighScorePanelScript.BackButton", "wait 2");
		string menu = Play.Do("show");
		Assert.Contains("MainMenu", menu);
		Assert.DoesNotContain("HighScorePanel", menu);
		Assert.Equal("1", LevelNumTextScript.ptr.levelTxt.text);
		Board.Arcade();
		Assert.True(Gc.isArcade && !Gc.gameOver && CubeRoll.ptr.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PauseStopsTimeAndTheDrain()
	{
		Play.Start();
		Board.Arcade();
		// Pausing stops game time: Time.time and the health bar's height stay put over a 3 s wait.
		Play.Do("click PauseProcessorScript.PauseGame", "wait 0.1");
		float time = Time.time, health = PlayerHealthScript.ptr.transform.localScale.y;
		Play.Do("wait 3");
		Assert.Equal(time, Time.time);
		Assert.Equal(health, PlayerHealthScript.ptr.transform.localScale.y);
		// Unpausing lets the bar drain again.
		Play.Do("click PauseProcessorScript.PauseGame", "wait 3");
		Assert.True(PlayerHealthScript.ptr.transform.localScale.y < health);
	}

	[Fact]
	public void TheExitDialogStopsTimeAndCanEndTheRun()
	{
		Play.Start();
		Board.Arcade();
		// While the exit dialog shows, the time scale is 0. Dismissing it sets the scale back to 1
		// and leaves the run on.
		Play.Do("click ExitCurrentGameScript.EnableAppearMain", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ExitGame", Play.Do("show"));
		Play.Do("click ExitCurrentGameScript.EnableDisappearMain", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("ExitGame", Play.Do("show"));
		Assert.True(Gc.isArcade && !Gc.gameOver);
		// Confirming the exit ends the run and leaves arcade mode within 5 s.
		Play.Do("click ExitCurrentGameScript.EnableAppearMain", "click ExitCurrentGameScript.ExitCurrentGame", "wait 5");
		Assert.True(Gc.gameOver);
		Assert.False(Gc.isArcade);
		Assert.Contains("MainMenu", Play.Do("show"));
	}

	[Fact]
	public void ResetLevelGoesBackToLevelOneAndSavesIt()
	{
		// Level 5 is restored, and the reset goes through its confirmation popup.
		Play.Start("Current%20Level=5");
		Play.Do("click GameController.ResetLevelToBeginningCall", "wait 1");
		Assert.Contains("ResetLevelPopup", Play.Do("show"));
		Play.Do("click GameController.ResetLevelToBeginning");
		// The level drops to 1, both in the text and in the prefs, where it is stored as a float.
		Assert.Equal("1", LevelNumTextScript.ptr.levelTxt.text);
		Assert.Equal(1, PlayerPrefs.GetFloat("Current Level"));
		Play.Do("click ResetLevelPopUp.EnableDisappearMain", "wait 1");
		Assert.DoesNotContain("ResetLevelPopup", Play.Do("show"));
	}

	[Fact]
	public void PowerUpsNeedACountAndSpendIt()
	{
		Play.Start();
		Board.Arcade();
		// With no shields or shoes saved, both clicks do nothing: roll speed stays 600 and the
		// aura stays parked at height 200.
		Play.Do("click ShieldEnableScript.EnablePlayerShield", "click ShieldEnableScript.EnablePlayerShoe", "wait 0.5");
		Assert.Equal(600, CubeRoll.ptr.rollSpeed);
		Assert.Equal(200, PlayerShieldAuraScript.ptr.transform.position.y);
		// Each click adds one to its count.
		Play.Do("click ShieldCountScript.IncShieldCount", "click ShoeCountScript.IncShoeCount");
		Assert.Equal(1, PlayerPrefs.GetFloat("Shield Count"));
		// Now the shoe raises roll speed to 800 and child 4 shows. The aura moves onto the cube at
		// height 1, and both counts are spent back to 0.
		Play.Do("click ShieldEnableScript.EnablePlayerShield", "click ShieldEnableScript.EnablePlayerShoe", "wait 0.5");
		Assert.Equal(800, CubeRoll.ptr.rollSpeed);
		Assert.True(CubeRoll.ptr.transform.GetChild(4).gameObject.activeSelf);
		Assert.Equal(new Vector3(Board.You.x, 1, Board.You.z), PlayerShieldAuraScript.ptr.transform.position);
		Assert.Equal(0, PlayerPrefs.GetFloat("Shield Count"));
		Assert.Equal(0, PlayerPrefs.GetFloat("Shoe Count"));
	}
}
