using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each time it is enabled, fades its material from alpha 0.4 to zero at spreadSpeed per second,
/// then deactivates; a spreadSpeed of 0.8 takes half a second.
/// </summary>
public class ItemBuyEffectScript : MonoBehaviour {
	float alpha = 0.4f;
	Color rendColor;
	Renderer rend;
	public float spreadSpeed;

	// Use this for initialization
	void Awake () {
		rend = gameObject.GetComponent<Renderer>();
		rend.enabled = true;
		rendColor = rend.material.color;
	}
		
	void OnEnable()
	{
		alpha = 0.4f;
		StartCoroutine("FadeOut");
	}

	IEnumerator FadeOut()
	{
		while (alpha > 0f)
		{
			alpha -= spreadSpeed * Time.deltaTime;
			rendColor.a = alpha;
			rend.material.color = rendColor;
			yield return null;
		}
		gameObject.SetActive(false);
	}

}
