/*
 * Hands out, through ptr, the Text component on its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumTextScript : MonoBehaviour {

	public static LevelNumTextScript ptr;
	public Text levelTxt;

	void Awake()
	{
		ptr = this;
		levelTxt = gameObject.GetComponent<Text>();
	}
}
