using UnityEngine;


/// <summary>
/// This has empty lifecycle methods and no behaviour.
/// </summary>
public class TestRedQuad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
