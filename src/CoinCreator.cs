/*
 * Expires a pooled coin after a fixed number of frames, or as soon as the game is over, by hiding
 * it and returning its tile to the free list. WaitUnits is polled once per Update, so the lifetime
 * is counted in frames, not seconds.
 */
using UnityEngine;

public class CoinCreator : MonoBehaviour {
	GameObject gameCntrl;
	GameController gameCntrlScr;
	int waitUnitCount = 0;

	/// <summary>
	/// Returns true on every (units + 1)th call. With 500, calls 1 to 500 raise the counter and
	/// return false, and call 501 resets it to 0 and returns true.
	/// </summary>
	bool WaitUnits(int units) {
		if (waitUnitCount == units) {
			waitUnitCount = 0;
			return true;
		} else {
			waitUnitCount++;
			return false;
		}
	}

	void Start() {
		gameCntrl = GameObject.FindGameObjectWithTag ("GameController");
		gameCntrlScr = gameCntrl.GetComponent<GameController> ();
	}

	void DestroyCoin() {
		// The active check makes the teardown run only once, so a coin that is already hidden is
		// skipped.
		if (this.gameObject.activeInHierarchy) {
			this.gameObject.SetActive (false);
			// This must run before the position reset, because the tile index is computed from the
			// coin's current position.
			CoinsProcessor.current.ProcessPlateObjectAndLists (this.gameObject);
			this.gameObject.transform.position = new Vector3 (0, 0, 0);
			this.CancelInvoke ();
		}
	}

	void Update() {
		if (this.WaitUnits (500) || gameCntrlScr.gameOver) {
			this.DestroyCoin ();
		}
	}
}
