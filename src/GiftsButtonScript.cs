/*
 * Exposes the most recently awakened instance through the static ptr field.
 */
using UnityEngine;

public class GiftsButtonScript : MonoBehaviour {
	public static GiftsButtonScript ptr;

	void Awake(){
		ptr = this;
	}
}
