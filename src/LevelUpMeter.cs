using UnityEngine;

public class LevelUpMeter : MonoBehaviour {
	public long inc;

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
		//This val can be used because spawn freqency is not changeable. If it is, it must be float.
		inc = (100 / GameController.gameCntrlScr.levelUpFrequency);
	}

	public void IncrementMeter(float scoreVal) {
		// The bar grows by inc times the score on every call.
		float incVal = (float)(inc * scoreVal);
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + (float)(incVal), 1f, 1f);
	}
}
