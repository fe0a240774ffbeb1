/*
 * Plays the heart-hit clip unless audio is disabled, then moves to the player's position and shows
 * its first child for four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeartExplosionScript : MonoBehaviour {

    public static HeartExplosionScript ptr;
    Transform child;

	// Use this for initialization
    void Awake()
    {
        ptr = this;
    }

	void Start () {
        child = transform.GetChild(0);
	}
		
    /// <summary>
    /// Start must have run first, since the child is cached there and not in Awake.
    /// </summary>
    public void EnableHeartExplosion()
    {
        if (!(GameController.gameCntrlScr.disableAudio))
        {
            AudioSource.PlayClipAtPoint(GameController.gameCntrlScr.hitWithHeartClip, Camera.main.transform.position, 1.5f);

        }
        StartCoroutine("EnableHeartExplosionEnum");
    }

    IEnumerator EnableHeartExplosionEnum()
    {
        transform.position = CubeRoll.ptr.GetPlayerPosition();
        child.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        child.gameObject.SetActive(false);
    }
}
