/*
 * Switches its camera object on or off on request, reached through ptr.
 */
using UnityEngine;

public class MainCamScript : MonoBehaviour {
	public static MainCamScript ptr;

	void Awake()
	{
		ptr = this;
	}

	public void SetCurrentCamera()
	{
		gameObject.SetActive(true);
	}

	public void DisableMainCamera()
	{
		gameObject.SetActive(false);
	}
}
