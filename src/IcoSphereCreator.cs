using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Fades its first child's material out from full alpha, then deactivates and parks at (100, 500,
/// 100) for reuse.
/// </summary>
public class IcoSphereCreator : MonoBehaviour {
	Animator anim;
	GameObject instance;
	Renderer rend;
	Color rendColor;
	float alpha = 1f;
	bool objectValid;
	// Use this for initialization
	void Start () {
		rend = gameObject.transform.GetChild(0).GetComponent<Renderer>();
		rend.enabled = true;
		rendColor = rend.material.color;
		objectValid = true;
	}

	void OnEnable()
	{
		objectValid = true;
	}

	IEnumerator Fade()
	{
		rendColor.a = alpha;
		rend.material.color = rendColor;
		alpha -= 0.075f;
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		// rendColor.a takes alpha before each 0.075 drop, so from 1 it reaches about -0.125 on the
		// sixteenth step, inside this window; the reset lets the next enable start opaque.
		if (rendColor.a <= -0.1f && rendColor.a >= -0.3f)
		{
			StopCoroutine("Fade");
			gameObject.SetActive(false);
			transform.position = new Vector3(100f,  500f, 100f);
			objectValid = false;
			alpha = 1f;
			rendColor.a = alpha;
			rend.material.color = rendColor;
		}

		if (objectValid)
		{
			// Started every frame; each run sets the color and lowers alpha once before its single
			// yield.
			StartCoroutine("Fade");
		}
	}
}
