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
		coinCreatePoolerScr = coinCreatePoolerObj.GetComponent<ObjectPooler> ();
		coinFadeAppearPoolerScr = coinFadeAppearPoolerObj.GetComponent<ObjectPooler> ();
	}

	// place a coin and its fade-in effect on a free tile
	public void CreateCoin() {
		Vector3 loc = platesProcScr.LocationSetterCoin ();
		instance = coinCreatePoolerScr.GetPooledObject ();
		instance.transform.position = loc;
		instance.SetActive (true);
		fadeAppearObjInstance = coinFadeAppearPoolerScr.GetPooledObject ();
		fadeAppearObjInstance.transform.position = loc;
		fadeAppearObjInstance.SetActive (true);
	}

	// return the coin's plate to the free list
	public void ProcessPlateObjectAndLists(GameObject coinItem) {
		// Maps a world position to a plate index on the grid LocationSetterCoin places coins on:
		// platformSize plates per row, four units apart from -6. Example: platformSize 4, x 2, z -6
		// gives column 2, row 0, index 2.
		int x = ((int) coinItem.transform.position.x + 6)/4;
		int z = ((int) coinItem.transform.position.z + 6)/4;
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
		coin.SetActive (false);
		this.ProcessPlateObjectAndLists (coin);
		// The label is parsed back rather than using coinScore, so it must always hold a plain
		// integer or Convert throws.
		int c = System.Convert.ToInt32 (coinText.text);
		c++;
		coinText.text = c.ToString ();
	}
}
