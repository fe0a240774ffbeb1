/*
 * Fades its renderer's shared material between opaque and transparent over about one second each
 * way; each fade first stops the other so they never fight over alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainFadeIn : MonoBehaviour {
	public static MainFadeIn ptr;
	Renderer rend;
	Color rendColor;
	float alpha = 1f;
	float baseAlpha = 1f;
	float targetAlpha;
	public bool enableMenu;

	void Awake()
	{
		ptr = this;
	}

	// Use this for initialization
	void Start () {
		rend = gameObject.GetComponent<Renderer>();
		// sharedMaterial is the material asset itself, so the alpha change shows on every renderer
		// that uses it.
		rendColor = rend.sharedMaterial.color;
		gameObject.SetActive(false);
	}

	public void EnableMainFadeIn()
	{
		// Start deactivates the object, so fading in must reactivate it first.
		gameObject.SetActive(true);
		StartCoroutine("FadeInScene");
	}

	public void EnableMainFadeOut()
	{
		StartCoroutine("FadeOutScene");
	}
	
	IEnumerator FadeInScene()
	{
		StopCoroutine("FadeOutScene");
        
		rendColor.a = 1f;
		alpha = 1f;
		rend.sharedMaterial.color = rendColor;

		// targetAlpha is never assigned, so it stays 0 and alpha falls one unit per second; below
		// 0.001 it is set to 0 to end the loop.
		while (alpha != 0f)
		{
			rendColor.a = alpha;
			rend.sharedMaterial.color = rendColor;
			alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime);
			if (alpha <= 0.001f)
			{
				alpha = 0f;
			}
			yield return null;
		}
        
		rendColor.a = 0f;
		alpha = 0f;
		rend.sharedMaterial.color = rendColor;
	}

	IEnumerator FadeOutScene()
	{
		StopCoroutine("FadeInScene");
        
		rendColor.a = 0f;
		alpha = 0f;
		rend.sharedMaterial.color = rendColor;
		
		while (alpha != 1f)
		{
			rendColor.a = alpha;
			rend.sharedMaterial.color = rendColor;
			alpha = Mathf.MoveTowards(alpha, baseAlpha, Time.deltaTime);
			if (alpha >= 0.999f)
			{
				alpha = 1f;
			}
			yield return null;
		}

		rendColor.a = 1f;
		alpha = 1f;
		rend.sharedMaterial.color = rendColor;
	}
}
