using UnityEngine;

/// <summary>
/// Registers in Awake, then hides in Start, so ptr stays reachable while inactive.
/// </summary>
public class GameOverNew : MonoBehaviour {

	public static GameOverNew ptr;

	void Awake(){
		ptr = this;
	}
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);	
	}
	
}
