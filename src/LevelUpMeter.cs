/*
 * Grows a bar along x. RestartLevelupMeter resets the scale to 1 and sets the step; IncrementMeter
 * adds step times score.
 */
using UnityEngine;

public class LevelUpMeter : MonoBehaviour {
	public float inc;

	public static LevelUpMeter ptr;

	void Awake() {
		ptr = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	public void RestartLevelupMeter()
	{
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		//A float, as levelUpFrequency is one.
		inc = (100 / GameController.gameCntrlScr.levelUpFrequency);
	}

	/// <summary>
	/// With levelUpFrequency 4, inc is 25, so a scoreVal of 1 takes the x scale from 1 to 26.
	/// </summary>
	public void IncrementMeter(float scoreVal) {
		float incVal = inc * scoreVal;
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + incVal, 1f, 1f);
	}
}
