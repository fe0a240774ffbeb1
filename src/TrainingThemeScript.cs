/*
 * Registers its static instance in Awake, then hides itself on its first Start.
 */
using UnityEngine;

public class TrainingThemeScript : MonoBehaviour {
	public static TrainingThemeScript ptr;
	// Use this for initialization
	void Awake()
	{
		ptr = this;
	}
	void Start () {
		this.gameObject.SetActive(false);
	}
}
