/*
 * Makes the last awakened instance available through the static ptr field.
 */
using UnityEngine;

public class GrapesSquishPoolerScr : MonoBehaviour {
	public static GrapesSquishPoolerScr ptr;

	void Awake(){
		ptr = this;
	}

}
