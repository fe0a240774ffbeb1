/*
 * Plays the level-up clip unless audio is disabled, then activates three pooled objects 0.1
 * seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelUpEffectProcScript : MonoBehaviour {
	public static LevelUpEffectProcScript ptr;
	public GameObject pooler;
	public AudioClip levelupClip;
	ObjectPooler poolerScr;
	int count;

	// Use this for initialization
	void Awake () 
	{
		ptr = this;
	}

	void Start()
	{
		poolerScr = pooler.GetComponent<ObjectPooler>();
	}

	public void EnableLevelUpEffect()
	{
		// Reset here so each call spawns three again.
		count = 0;
		if (!GameController.gameCntrlScr.disableAudio)
		{
        AudioSource.PlayClipAtPoint(levelupClip, Camera.main.transform.position, 4f);
		}
		StartCoroutine("ExecuteLevelUpEffect");
	}

	IEnumerator ExecuteLevelUpEffect()
	{
		while (count < 3)
		{
			GameObject instance = poolerScr.GetPooledObject();
			instance.SetActive(true);
			count ++;
			yield return new WaitForSeconds(0.1f);
		}
	}

}
