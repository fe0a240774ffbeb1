using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a purchase sound and switches on the first three children one after another, 0.1 seconds
/// apart.
/// </summary>
public class ItemBuyEffectParentScript : MonoBehaviour {
public static ItemBuyEffectParentScript ptr;
	
	List<Transform> childrenList = new List<Transform>();
	public bool allDone;
	public AudioClip kaching;
	int i;
	
	// Use this for initialization
	void Awake () {
		ptr = this;
		// Needs at least three children, or GetChild throws.
		childrenList.Add(gameObject.transform.GetChild(0));
		childrenList.Add(gameObject.transform.GetChild(1));
		childrenList.Add(gameObject.transform.GetChild(2));
	}

	public void EnableItemBuyEffectMain () {
		allDone = false;
		StartCoroutine("EnableItemBuyEffect");
	}

	IEnumerator EnableItemBuyEffect()
	{
		if (!GameController.gameCntrlScr.disableAudio)
		{
			AudioSource.PlayClipAtPoint(kaching, Camera.main.transform.position, 0.5f);
		}
		i = 0;	
		// With i at 2 the third child is shown, and allDone ends the loop after one more wait.
		while (!allDone)
		{
			childrenList[i].gameObject.SetActive(true);
			if (i == 2)
			{
				allDone = true;
			}
			else
			{
				i ++;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
