/*
 * Rolls the player cube across a bounded grid, one 90-degree turn over a bottom edge at a time,
 * and spins it a quarter turn in place. Swipes, arrow keys and the on-screen button flags all
 * reach RotDirProcessor, which sets up a roll and raises restCube. Update then calls
 * IncrementalCubeRest each frame until the roll lands, snaps the transform and refreshes the edge
 * stops it shares with GameController. A roll and a spin block each other through isResting and
 * isSpinning, and the shoe and shield coroutines change roll speed and invincibility for a set
 * time.
 */
using UnityEngine;
using System.Collections;

public class CubeRoll : MonoBehaviour {

	public static CubeRoll ptr;

	private int direction;
	public float rollSpeed;
	/// <summary>
	/// Signed offset from the tile coordinate to the rolling edge: half the cube's height, positive
	/// for forward and left and negative for back and right.
	/// </summary>
	private float incVar;

	private int rotAng;

	private enum Movement {Forward, Backward, Left, Right};

	private int globVal;
	/// <summary>
	/// Only the coordinate on the travel axis is ever set. The other horizontal one lies along the
	/// rotation axis, so its value does not change the rotation, and y stays 0.
	/// </summary>
	Vector3 rotPnt = new Vector3(0, 0, 0);
	Vector3 rotVec = new Vector3(0, 0, 0);
	Vector3 globLoc = new Vector3 (0, 0, 0);

	Movement movement;

	public bool restCube;

	bool buttonPressed;
	bool spinClipPlayed;

	bool rightButtonPressed;
	bool leftButtonPressed;
	bool forwardButtonPressed;
	bool backButtonPressed;

	bool touchSpin;
	bool touchMoved;
	bool hadMoved;
	bool liftOff;
	bool spinCube;

	bool isResting;
	bool isSpinning;

	public AudioClip clip;
	public AudioClip spinclip;

	public int playerHealth = 100;
	public int decrementFactor = 1;

	/// <summary>
	/// Edge stops are true when the last landing left the cube on a border at 6 or -6, and each
	/// blocks rolling further out that way. They are recomputed only on landing.
	/// </summary>
	bool forwardStop;
	bool backwardStop;
	bool rightStop;
	bool leftStop;

	public AudioClip wallStop;

	public bool isInvincible;

	public bool playerStop;

	public bool playerDeath;

	GameObject gameCntrlObj;
	GameController gameCntrlSrc;

	private Quaternion newRotation;
	private int prevAngle;
	private int currAngle;

	private float maxStrength = 90f; 
	private float currStrength;
	private float prevStrength;

	private bool directionButtonPressed;

	public bool hasntEvenMoved = true;

	GameObject shield;

	GameObject landEffPrefab;
	ObjectPooler landEffPooler;
	GameObject landEffInstance;

	public bool disableTouchSlide;

	GameObject trailObject;

	void Awake(){
		ptr = this;
	}

	public void TestFunc(){
		buttonPressed = true;
	}

	public void RightPressed(){
		rightButtonPressed = true;
	}

	public void LeftPressed(){
		leftButtonPressed = true;
	}

	public void ForwardPressed(){
		forwardButtonPressed = true;
	}

	public void BackPressed(){
		backButtonPressed = true;
	}

	// Use this for initialization
	void Start () {

        globLoc = transform.position;
        gameCntrlObj = GameObject.FindGameObjectWithTag("GameController");
        gameCntrlSrc = gameCntrlObj.GetComponent<GameController>();
        landEffPrefab = GameObject.FindGameObjectWithTag("LandEffectPooler");
        landEffPooler = landEffPrefab.GetComponent<ObjectPooler>();
        shield = GameObject.FindGameObjectWithTag("Shield");
    }

	public Vector3 GetPlayerPosition(){
		return gameObject.transform.localPosition;
	}

	void OnEnable(){
		globLoc = transform.position;
		playerHealth = 100;
		playerDeath = false;
		newRotation = transform.rotation;
		// The trail is the child right after the theme skins, so with themesCount 3 it is child 3.
		int trailInt = ThemesProcessor.ptr.themesCount;
		trailObject = this.transform.GetChild (trailInt).gameObject;
		trailObject.SetActive (false);
		rollSpeed = 600f;
        // Training always shows the skin at child 0; otherwise only the current theme's skin stays
        // active.
        if (GameController.gameCntrlScr.isTraining)
        {
            for (int i = 0; i < ThemesProcessor.ptr.themesCount; i++)
            {
               gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }

            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < ThemesProcessor.ptr.themesCount; i++)
            {
                if (ThemesProcessor.ptr.currThemeIndex == i)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
	}

	public int trainingMoveCount;
	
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

	void IncrementalCubeRest(){
		if (movement == Movement.Forward || movement == Movement.Backward) {
			// Pivot is the bottom edge half a cube ahead of the tile centre, e.g. tile x 2 with
			// scale 4 gives 4.
			rotPnt.x = globVal + incVar;
			
		} else {
			rotPnt.z = globVal + incVar;
		}
		// MoveTowards clamps exactly to 90, so the equality test below is reached. At 600 degrees
		// per second and 60 frames per second, each frame adds 10 and the roll lands after 9
		// frames. At the shoe speed of 800, each frame adds about 13.3 and the roll lands on the
		// 7th frame.
		currStrength = Mathf.MoveTowards (currStrength, maxStrength, rollSpeed * Time.deltaTime);
		transform.RotateAround (rotPnt, rotVec, direction * (currStrength - prevStrength));
		prevStrength = currStrength;
		if(currStrength == maxStrength) {
			if (!gameCntrlSrc.disableAudio) {
				AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position, 0.25f);
			}
			trainingMoveCount++;
			rotAng = 0;
			currStrength = 0;
			prevStrength = 0;
			RoundOffPlayer ();
			globLoc.x = Mathf.RoundToInt(transform.position.x);
			globLoc.y = Mathf.RoundToInt(transform.position.y);
			globLoc.z = Mathf.RoundToInt(transform.position.z);
			restCube = false;
			touchSpin = false;
			isResting = false;

			// Clearing the flags here drops any press made during the roll, because Update has
			// already passed its direction checks this frame.
			rightButtonPressed = false;
			leftButtonPressed = false;
			forwardButtonPressed = false;
			backButtonPressed = false;

			// Landing on a border blocks only the roll that would leave the board, and each result
			// is mirrored into GameController.
			if(Mathf.Round(transform.position.z) == -6f){
				rightStop = true;
				gameCntrlSrc.playerStopRight = true;
			} else {
				rightStop = false;
				gameCntrlSrc.playerStopRight = false;
			}

			if(Mathf.Round(transform.position.x) == 6f){
				forwardStop = true;
				gameCntrlSrc.playerStopForward = true;
			} else {
				forwardStop = false;
				gameCntrlSrc.playerStopForward = false;
			}

			if(Mathf.Round(transform.position.x) == -6f){
				backwardStop = true;
				gameCntrlSrc.playerStopBackward = true;
			} else {
				backwardStop = false;
				gameCntrlSrc.playerStopBackward = false;
			}

			if(Mathf.Round(transform.position.z) == 6f){
				leftStop = true;
				gameCntrlSrc.playerStopLeft = true;
			} else {
				leftStop = false;
				gameCntrlSrc.playerStopLeft = false;
			}

			landEffInstance = landEffPooler.GetPooledObject();
			landEffInstance.transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
			landEffInstance.SetActive(true);
		}
	}

	/// <summary>
	/// Turns the cube 30 degrees about the vertical axis through its centre on each call, so a
	/// quarter turn takes three frames. The clip plays on the first step, and reaching 90 resets
	/// the counter and clears every spin request.
	/// </summary>
	void Spin() {
		transform.RotateAround (transform.position, Vector3.up, Mathf.RoundToInt(30.0f) );
		rotAng += Mathf.RoundToInt(30.0f);

		if(!spinClipPlayed && rotAng == 30){
			if (!gameCntrlSrc.disableAudio) {
				AudioSource.PlayClipAtPoint (spinclip, Camera.main.transform.position, 1.0f);
			}
		}
		spinClipPlayed = true;

		if (rotAng == 90) {

			if (!spinClipPlayed) {
				if (!gameCntrlSrc.disableAudio) {
					AudioSource.PlayClipAtPoint (spinclip, Camera.main.transform.position, 1.0f);
				}
			}
			spinClipPlayed = true;

			rotAng = 0;
			spinCube = false;
			touchSpin = false;
			isSpinning = false;
			buttonPressed = false;
			spinClipPlayed = false;
		}
	}

    /// <summary>
    /// Sets up one roll only if none is running and the matching edge stop is clear; otherwise the
    /// request is ignored. Forward and back turn about Vector3.back and read globLoc.x, while left
    /// and right turn about Vector3.right and read globLoc.z.
    /// </summary>
    void RotDirProcessor(string dirstr)
    {
		hasntEvenMoved = false;
		if (dirstr == "forward") {
			if (!restCube && !forwardStop) {
				movement = Movement.Forward;
				direction = 1;
				incVar = 1 * gameObject.transform.localScale.y * 0.5f;
				rotVec = Vector3.back;
				globVal = (int)globLoc.x;
				restCube = true;
			}
		}


		if (dirstr == "back") {
			if (!restCube && !backwardStop) {
				movement = Movement.Backward;
				direction = -1;
				incVar = -1 * gameObject.transform.localScale.y * 0.5f;
				rotVec = Vector3.back;
				globVal = (int)globLoc.x;
				restCube = true;
			}
		}

		if (dirstr == "right") {
			if (!restCube && !rightStop) {
				movement = Movement.Right;
				direction = -1;
				incVar = -1 * gameObject.transform.localScale.y * 0.5f;
				rotVec = Vector3.right;
				globVal = (int)globLoc.z;
				restCube = true;
			}
		}

		if (dirstr == "left") {
			if (!restCube && !leftStop) 
            {
                movement = Movement.Left;
                direction = 1;
                incVar = 1 * gameObject.transform.localScale.y * 0.5f;
                rotVec = Vector3.right;
                globVal = (int)globLoc.z;
                restCube = true;
            }
		}
	}

	/// <summary>
	/// Only starts the timed aura. Invincibility is set by the caller, as EnemyCollider does, and
	/// is cleared when EnableShieldEnum ends.
	/// </summary>
	public void EnableShield(float duration){
		HeartRise.ptr.EnableHeartRise ();
		StartCoroutine ("EnableShieldEnum", duration);
	}

	public void EnableShoe(float duration){
		StartCoroutine ("EnableShoeEnum", duration);
		trailObject.SetActive (true);
	}

	/// <summary>
	/// A roll in progress picks up the changed speed on its next frame.
	/// </summary>
	IEnumerator EnableShoeEnum(float duration){
		rollSpeed = 800f;
		yield return new WaitForSeconds (duration);
		rollSpeed = 600f;
		trailObject.SetActive (false);
	}

	IEnumerator EnableShieldEnum(float duration){
		PlayerShieldAuraScript.ptr.EnableShieldAndMatchPosition ();
		yield return new WaitForSeconds (duration);
		PlayerShieldAuraScript.ptr.StopShield ();
		shield.transform.position = new Vector3 (0f, 200f, 0f);
		isInvincible = false;
	}

	/// <summary>
	/// Rounds d to the given number of significant digits. For d 87.6, log10 gives 1.94, floor plus
	/// one gives 2, scale is 100, 0.876 rounds to 0.88, and the result is 88. Zero returns early
	/// because its logarithm is negative infinity.
	/// </summary>
	float RoundToSignificantDigits(float d, int digits)
	{
		if (d == 0)
			return 0;		

		float scale = (float)System.Math.Pow(10, System.Math.Floor(System.Math.Log10(System.Math.Abs(d))) + 1);
		return scale * (float)System.Math.Round (d / scale, digits);	
	}

	Vector2 startPos;
	Vector2 deltaPos;

	void Update () {

		playerHealth = (int)RoundToSignificantDigits (PlayerHealthScript.ptr.gameObject.transform.localScale.y  *  100, 2);

		// Only the first touch is read. The swipe is start minus current position, so it points
		// opposite to the finger's motion.
		if(!disableTouchSlide && Input.touchCount > 0){

			if(Input.touches[0].phase == TouchPhase.Began)
			{
				startPos = Input.touches [0].position;

			}

			if(Input.touches[0].phase == TouchPhase.Moved)
			{
				deltaPos = startPos - Input.touches[0].position;

				touchMoved = true;
				hadMoved = true;

			}

			// The last swipe keeps being applied until the finger lifts, so holding still after a
			// swipe repeats the roll as each one lands. Both components must exceed 0.1 in size,
			// so near-axis swipes do nothing. A drag from (100,100) to (200,200) gives
			// (-0.71,-0.71), which makes a forward roll.
			if(touchMoved)
			{
				Vector2 position = deltaPos.normalized;

				if (position.x > 0.1f && position.y > 0.1f) {
					RotDirProcessor ("back");
				}
				if (position.x > 0.1f && position.y < -0.1f) {
					RotDirProcessor ("left");
				}
				if (position.x < -0.1f && position.y > 0.1f) {
					RotDirProcessor ("right");
				}
				if (position.x < -0.1f && position.y < -0.1f) {
					RotDirProcessor ("forward");
				}

				if(Input.touches[0].phase == TouchPhase.Ended)
				{
					touchMoved = false;
					liftOff = true;
				}
			}

			if (restCube) {
				startPos = Input.touches[0].position;
			}

			// A tap that ended without any movement requests a spin, and liftOff then clears
			// hadMoved for the next touch.
			if(Input.touches[0].tapCount > 0 && Input.touches[0].phase == TouchPhase.Ended && !hadMoved)
			{
				touchSpin = true;
				liftOff = true;
			}
			if (liftOff) {
				hadMoved = false;
				liftOff = false;
			}
		}

		// GetKey stays true while the key is held, so holding an arrow rolls again as soon as each
		// roll lands.
		if (Input.GetKey ("up") || forwardButtonPressed) {
            RotDirProcessor("forward");
		}

		if (Input.GetKey ("down") || backButtonPressed) {
            RotDirProcessor("back");
		}

		if (Input.GetKey ("left") || leftButtonPressed) {
            RotDirProcessor("left");
		}

		if (Input.GetKey ("right") || rightButtonPressed) {
            RotDirProcessor("right");
		}

		if (Input.GetKey ("space") || buttonPressed) {
			spinCube = true;
		} 

		if (spinCube || touchSpin) {
			
				if (!isResting && GameController.gameCntrlScr.spinEnabled) {
					isSpinning = true;
					Spin ();
				}
			
		}
		

		if (restCube && !isSpinning) {
			isResting = true;
			IncrementalCubeRest ();
		}
		
	}
}
