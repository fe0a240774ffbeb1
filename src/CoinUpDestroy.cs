/*
 * Hides this object two seconds after it starts updating, and drops the calls that later frames
 * queued.
 */
using UnityEngine;

public class CoinUpDestroy : MonoBehaviour {
	void CoinUpDisappear() {
		this.gameObject.SetActive (false);
		this.CancelInvoke ();
	}

	void Update() {
		this.Invoke ("CoinUpDisappear", 2f);
	}
}
