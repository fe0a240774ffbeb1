/*
 * Plays a coin reward burst. After a one-second pause it spawns the requested number of pooled
 * coin objects at CubeRoll.ptr's position, one every 0.2 seconds, each with a sound unless audio
 * is disabled. For example, 5 coins appear between 1.0 and 1.8 seconds. A count of 0 or less
 * spawns nothing after the pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboCoinRewardScript : MonoBehaviour {
	public static ComboCoinRewardScript ptr;
	public GameObject coinUpPoolerObj;
	public AudioClip coinWin;

	private ObjectPooler coinUpPoolerScr;
	private GameObject coinUpInstance;

	void Awake() {
		ptr = this;
	}

	void Start() {
		coinUpPoolerScr = coinUpPoolerObj.GetComponent<ObjectPooler> ();
	}

	public void RunCoinRewardSequence(int coinCount) {
		StartCoroutine("JumpyCoins", coinCount);
	}

	IEnumerator JumpyCoins(int coinCount) {
		int count = 0;
		yield return new WaitForSeconds (1f);
		while (count < coinCount) {
			coinUpInstance = coinUpPoolerScr.GetPooledObject ();
			coinUpInstance.gameObject.SetActive (true);
			coinUpInstance.transform.position = CubeRoll.ptr.gameObject.transform.position;
			count++;
			if (!GameController.gameCntrlScr.disableAudio) {
				AudioSource.PlayClipAtPoint (coinWin, Camera.main.transform.position, 0.4f);
			}
			yield return new WaitForSeconds (0.2f);
		}
	}
}
