/*
 * Registers a static instance and caches its first child, which Enable3XChild activates to fire
 * the child's OnEnable.
 */
using UnityEngine;

public class ThreeXScript : MonoBehaviour {

	Transform child;

	float originalVal;
	float targetVal;
	float currVal;

	public static ThreeXScript ptr;

	void Awake()
	{
		ptr = this;
		child = this.gameObject.transform.GetChild(0);
	}

	public void Enable3XChild()
	{
		child.gameObject.SetActive(true);
	}

}
