/*
 * Makes the last awakened instance reachable through the static ptr field.
 */
using UnityEngine;

public class GoogleOptionsButtonScript : MonoBehaviour {

	public static GoogleOptionsButtonScript ptr;

	void Awake(){	
		ptr = this;
	}

}
