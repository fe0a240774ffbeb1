/*
 * Moves an enemy cube toward the player by rolling it one tile at a time, turning at a fixed 600
 * degrees per second. Update refreshes the offset to the player while at rest, advances the roll
 * while moving, and keeps scheduling a direction choice after GameController's enemyMoveTime. When
 * the player is hit or dead, it reports through EnemyProcessor and deactivates itself. OnEnable
 * resets its flags so the object can be enabled again.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public static EnemyAI ptr;

	public int rollSpeed;

	private GameObject player;

	private Movement movement;

	private int globVal;

	private int rotAng;

	private int direction;

	private float incVar;

	private float maxStrength = 90f; 
	private float currStrength;
	private float prevStrength;

	Vector3 rotPnt = new Vector3(0, 0, 0);
	Vector3 rotVec = new Vector3(0, 0, 0);

	Vector3 globLoc = new Vector3 (0, 0, 0);

	int waitUnitCount;

	public bool restCube;

	public bool gameOver;
	public bool gameOverWithoutDoingAnything;
	CubeRoll playerScr;

	public bool isPlayerHit;

	Vector3 moveVec = new Vector3(0, 0, 0);

	GameObject enemyProc;
	EnemyProcessor enemyProcScr;

	bool moveProcessed;
	public bool freeze;

	bool stopEverything;

	int landSoundIndex;

	void Awake(){
		ptr = this;
	}

	// Use this for initialization
	void Start () {

		enemyProc = GameObject.FindGameObjectWithTag ("EnemyController");
		enemyProcScr = enemyProc.GetComponent<EnemyProcessor> ();


		player = GameObject.FindGameObjectWithTag ("Player");
		playerScr = player.GetComponent<CubeRoll> ();

		globLoc = transform.position;
	}

	/// <summary>
	/// Resets every round flag and the sound index, so the enemy starts fresh each time it is
	/// enabled.
	/// </summary>
	void OnEnable(){
		globLoc = transform.position;
		gameOverWithoutDoingAnything = false;
		isPlayerHit = false;
		gameOver = false;
		restCube = false;

		freeze = false;
		stopEverything = false;
		landSoundIndex = 0;
	}

	void RoundOffPlayer(){
		float tmpX = Mathf.RoundToInt(transform.position.x);
		float tmpY = Mathf.RoundToInt(transform.position.y);
		float tmpZ = Mathf.RoundToInt(transform.position.z);
		float anX = Mathf.Round(transform.eulerAngles.x);
		float anY = Mathf.Round(transform.eulerAngles.y);
		float anZ = Mathf.Round(transform.eulerAngles.z);
		transform.position = new Vector3(tmpX, tmpY, tmpZ);
		transform.eulerAngles = new Vector3(anX, anY, anZ);
		
	}

	void IncrementalCubeRest() {


		if (movement == Movement.Forward || movement == Movement.Backward) {
			rotPnt.x = globVal + incVar;
			
		} else {
			rotPnt.z = globVal + incVar;
		}
		currStrength = Mathf.MoveTowards (currStrength, maxStrength, 600f * Time.deltaTime);
		transform.RotateAround (rotPnt, rotVec, direction * (currStrength - prevStrength));
		prevStrength = currStrength;

		// Plays the move sound once as the roll passes 45, cycling through four clips, indices 0 to 3.
		if (currStrength >= 45 && currStrength - 600f * Time.deltaTime < 45) {
			if (!GameController.gameCntrlScr.disableAudio) {
				AudioSource.PlayClipAtPoint (EnemyProcessor.ptr.enemyMoveSounds [landSoundIndex], Camera.main.transform.position, 1f);
				if (landSoundIndex == 3) {
					landSoundIndex = 0;
				} else {
					landSoundIndex++;
				}
			}
		}
		// On landing the transform is snapped and globLoc refreshed. If freeze was set,
		// stopEverything then halts all further rolling and offset updates, so the enemy stops on
		// a whole tile.
		if(currStrength == maxStrength) {
			rotAng = 0;
			currStrength = 0;
			prevStrength = 0;
			RoundOffPlayer ();
			globLoc.x = Mathf.RoundToInt(transform.position.x);
			globLoc.y = Mathf.RoundToInt(transform.position.y);
			globLoc.z = Mathf.RoundToInt(transform.position.z);
			restCube = false;
			if (freeze) {
				stopEverything = true;
			}
		}
	}

	void RotDirProcessor(string dirstr) {
		
		if (dirstr == "forward") {
			if (!restCube) {
				movement = Movement.Forward;
				direction = 1;
				// Uses the full scale, unlike the player's half.
				incVar = 1 * gameObject.transform.localScale.y;
				rotVec = Vector3.back;
				globVal = (int)globLoc.x;
				restCube = true;
			}
		}
		
		if (dirstr == "back") {
			if (!restCube) {
				movement = Movement.Backward;
				direction = -1;
				incVar = -1 * gameObject.transform.localScale.y;
				rotVec = Vector3.back;
				globVal = (int)globLoc.x;
				restCube = true;
			}
		}
		
		if (dirstr == "right") {
			if (!restCube) {
				movement = Movement.Right;
				direction = -1;
				incVar = -1 * gameObject.transform.localScale.y;
				rotVec = Vector3.right;
				globVal = (int)globLoc.z;
				restCube = true;
			}
		}
		
		if (dirstr == "left") {
			if (!restCube ) {
                movement = Movement.Left;
                direction = 1;
                incVar = 1 * gameObject.transform.localScale.y;
                rotVec = Vector3.right;
                globVal = (int)globLoc.z;
                restCube = true;
            }
		}
	}

	/// <summary>
	/// Rolls along the axis with the larger offset to the player; a tie goes to z, and a zero
	/// offset does nothing. An offset of (3, -2) rolls forward, and (2, -2) rolls right. The
	/// request is ignored while a roll is running.
	/// </summary>
	void ProcessMovementRelativeToPlayer(){

		if (Mathf.Abs (moveVec.x) > Mathf.Abs (moveVec.z)) {
			if (moveVec.x > 0) {
				RotDirProcessor ("forward");
			} else if (moveVec.x < 0) {
				RotDirProcessor ("back");
			}
		} else if (Mathf.Abs (moveVec.x) < Mathf.Abs (moveVec.z)) {
			if (moveVec.z > 0) {
				RotDirProcessor ("left");
			} else if (moveVec.z < 0) {
				RotDirProcessor ("right");
			}
		} else if (Mathf.Abs (moveVec.x) == Mathf.Abs (moveVec.z)) {
			if (moveVec.z > 0) {
				RotDirProcessor ("left");
			} else if (moveVec.z < 0) {
				RotDirProcessor ("right");
			}
		}
		// Clears the pending movement steps, queued each frame in Update.
		CancelInvoke ("ProcessMovementRelativeToPlayer");
	}

	void RecomputeVector(){
		// The offset is rounded to whole units and refreshed only while at rest, so each choice
		// uses the position from the last landing.
		moveVec.x = Mathf.RoundToInt (player.transform.position.x - transform.position.x);
		moveVec.z = Mathf.RoundToInt (player.transform.position.z - transform.position.z);
	}

	/// <summary>
	/// Parks the deactivated enemy far off the board with its rotation reset, and cancels both
	/// pending calls so neither fires later.
	/// </summary>
	void DisableEnemy(){
		this.gameObject.SetActive (false);
		transform.position = new Vector3 (200f, 200f, 200f);
		transform.rotation = Quaternion.identity;
		CancelInvoke ("DisableEnemy");
		CancelInvoke ("ProcessMovementRelativeToPlayer");
	}

	enum Movement{Forward, Backward, Left, Right};

	// Update is called once per frame
	void Update () {

		if (player != null) {

			if (!gameOver && !gameOverWithoutDoingAnything) {
				// A hit is handled only when the enemy is not mid-roll, so a running roll finishes
				// before HitProcessor runs. gameOver then stops this whole block, including
				// further scheduling.
				if (isPlayerHit || playerScr.playerDeath) {
					if(!restCube){
						gameOver = true;
						isPlayerHit = false;
						enemyProcScr.HitProcessor (player);
						Invoke ("DisableEnemy", 0);
					}
				}
				// This call is scheduled again every frame, and the first one to fire cancels the
				// rest, so a new direction is chosen about once per enemyMoveTime seconds.
				Invoke ("ProcessMovementRelativeToPlayer", GameController.gameCntrlScr.enemyMoveTime);

				if(!stopEverything){
					if (restCube) {
						IncrementalCubeRest();
					} else {
						RecomputeVector();
					}
				}
			}
		}
	}
}
