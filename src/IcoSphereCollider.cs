using System;
using UnityEngine;

/// <summary>
/// When a player that is not invincible enters the trigger, the game ends if no hearts are left.
/// Otherwise one heart is spent: the player gets a shield and invincibility, the heart explosion
/// plays, and the lower count is saved.
/// </summary>
public class IcoSphereCollider : MonoBehaviour {
	public AudioClip playerDeath;
	GameObject gameCntrl;
	GameController gameCntrlScr;	
	GameObject player;
	CubeRoll playerScr;
	
	// Use this for initialization
	void Start () {
		gameCntrl = GameObject.FindGameObjectWithTag("GameController");
		gameCntrlScr = gameCntrl.GetComponent<GameController>();
	}

    void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && !CubeRoll.ptr.isInvincible )
		{
			// The count is read back from the heart text, so that text must parse as an integer.
			int heartCount = Convert.ToInt32(HeartCountScript.ptr.heartText.text);

			if (heartCount == 0)
			{
				if (!GameController.gameCntrlScr.disableAudio)
				{ 
				AudioSource.PlayClipAtPoint(playerDeath, Camera.main.transform.position, 0.25f);
				}
				player = col.gameObject;
				gameCntrlScr.startGame = false;
				gameCntrlScr.gameOver = true;
				gameCntrlScr.PlayerKill();
				CubeRoll.ptr.playerDeath = true;
			}
			else
			{
				// Invincibility is set at once, so the check above ignores further hits until
				// something clears it.
				CubeRoll.ptr.EnableShield(5);
                CubeRoll.ptr.isInvincible = true;
				HeartExplosionScript.ptr.EnableHeartExplosion();
				heartCount--;
				HeartCountScript.ptr.heartText.text = Convert.ToString(heartCount);
				ZPlayerPrefs.SetFloat("Heart Count", heartCount);
				ZPlayerPrefs.Save();
			}

		}
	}
}
