/*
 * When an object tagged Player enters this coin's trigger, the coin is handed to the tagged
 * CoinsProcessor's GotCoin, which scores it, hides it and frees its tile.
 */
using UnityEngine;

public class CoinCollision : MonoBehaviour {
	private GameObject coinsProc;
	private CoinsProcessor coinsProcScr;

	void Start() {
		coinsProc = GameObject.FindGameObjectWithTag ("CoinsProcessor");
		coinsProcScr = coinsProc.GetComponent<CoinsProcessor> ();
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			coinsProcScr.GotCoin (this.gameObject);
		}
	}
}
