/*
 * Hides and recentres this object about half a second after it starts updating, and cancels the
 * calls that later frames queued.
 */
using UnityEngine;

public class CoinFadeAppearObjDestroy : MonoBehaviour {
	void DestroyCoin() {
		this.gameObject.SetActive (false);
		this.gameObject.transform.position = new Vector3 (0, 0, 0);
		this.CancelInvoke ();
	}

	void Update() {
		this.Invoke ("DestroyCoin", 0.5f);
	}
}
