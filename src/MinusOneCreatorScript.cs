using UnityEngine;

/// <summary>
/// This component does nothing in Start or Update.
/// </summary>
public class MinusOneCreatorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
