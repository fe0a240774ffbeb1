/*
 * Moves this object's texts 2000 units up out of view, or back to its local origin, through the
 * shared ptr instance.
 */
using UnityEngine;

public class GameTextsScript : MonoBehaviour {

	public static GameTextsScript ptr;

	Vector3 awayPos = new Vector3(0.0f, 2000.0f, 0.0f);

	Vector3 backPos = new Vector3(0.0f, 0.0f, 0.0f);

	void Awake(){
		ptr = this;
	}

	public void SendAwayGameTexts(){
		transform.localPosition = awayPos;
	}

	public void BringBackGameTexts(){
		transform.localPosition = backPos;
	}
	

}
