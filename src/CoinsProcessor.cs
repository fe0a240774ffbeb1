using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the coin score, plays the pickup sound and returns each coin's plate to the free list.
/// </summary>
public class CoinsProcessor : MonoBehaviour {
	public static CoinsProcessor current;

	public GameObject platesProc;
	public GameObject gameCntrl;
	public GameObject coinUpPoolerObj;
	private ObjectPooler coinUpPoolerScr;
	public GameObject coinCreatePoolerObj;
	public ObjectPooler coinCreatePoolerScr;
	public GameObject coinFadeAppearPoolerObj;
	public ObjectPooler coinFadeAppearPoolerScr;
	public AudioClip coinWin;
	public int coinScore;
	public Text coinText;

	PlatesProcessor platesProcScr;
	GameController gameCntrlScr;
	GameObject coinInstance;
	GameObject player;
	public GameObject instance;
	public GameObject fadeAppearObjInstance;
	GameObject coinUpInstance;
	GameObject[] coins;
	public int secondsCount;
	Animator coinFadeAppearAnim;

	bool playerCanCollectCoins = true;

	// set static reference to this script
	void Awake() {
		current = this;
	}

	void Start() {
		// get references
		gameCntrlScr = gameCntrl.GetComponent<GameController> ();
		platesProcScr = platesProc.GetComponent<PlatesProcessor> ();
	}

	// return the coin's plate to the free list
	public void ProcessPlateObjectAndLists(GameObject coinItem) {
		// Maps a world position to a plate index on a grid of platformSize plates per row, two
		// units apart. Example: platformSize 10, x 4, z 6 gives column 7, row 8, index 87.
		int x = ((int) coinItem.transform.position.x + GameController.gameCntrlScr.platformSize)/2;
		int z = ((int) coinItem.transform.position.z + GameController.gameCntrlScr.platformSize)/2;
		int n = GameController.gameCntrlScr.platformSize * z + x;
		// Adds without checking for duplicates, so freeing one plate twice lists it twice.
		platesProcScr.list.Add (n);
		platesProcScr.occList.Remove (n);
	}

	public void IncrementTimeMain() {
		Invoke ("IncrementTime", 1f);
	}

	/// <summary>
	/// Counts one second per IncrementTimeMain call; CancelInvoke also drops any other pending
	/// invokes on this script.
	/// </summary>
	void IncrementTime() {
		secondsCount++;
		CancelInvoke ();
	}

	// increment coin count
	public void GotCoin(GameObject coin) {
		coinScore++;

		if (!gameCntrlScr.disableAudio) {
			AudioSource.PlayClipAtPoint (coinWin, Camera.main.transform.position, 0.5f);
		}
		this.ProcessPlateObjectAndLists (coin);
		// The label is parsed back rather than using coinScore, so it must always hold a plain
		// integer or Convert throws.
		int c = System.Convert.ToInt32 (coinText.text);
		c++;
		coinText.text = c.ToString ();
	}
}
