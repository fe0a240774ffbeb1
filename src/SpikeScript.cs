/*
 * Handles a player touching one spike. With no hearts left, it ends the game through
 * GameController, flags the CubeRoll as dead and sets the parent hazard's animation bool.
 * Otherwise it spends one heart, calls CubeRoll.EnableShield(5) with invincibility and shows the
 * heart explosion. The heart count lives only in HeartCountScript's text.
 */
using System;
using UnityEngine;

//The script attached to an individual spike.

public class SpikeScript : MonoBehaviour {

    //Music
    public AudioClip playerDeath;

    GameObject gameCntrl;
    GameController gameCntrlScr;

    //Keep track of player
    GameObject player;
    GameObject parent;
    CubeRoll playerScr;

    //Animations
    Animator parentAnimator;


	// Use this for initialization
	void Start ()
    {
        gameCntrl = GameObject.FindGameObjectWithTag("GameController");
        gameCntrlScr = gameCntrl.GetComponent<GameController>();

        // Assumes the spike is a child of the hazard object that carries the Animator.
        parent = transform.parent.gameObject;

        parentAnimator = parent.GetComponent<Animator>();
    }


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            int heartCount = Convert.ToInt32(HeartCountScript.ptr.heartText.text);

            if (heartCount == 0)
            {
                player = col.gameObject;
                gameCntrlScr.startGame = false;
                gameCntrlScr.gameOver = true;
                gameCntrlScr.PlayerKill();
                playerScr = player.GetComponent<CubeRoll>();
                playerScr.playerDeath = true;
                parentAnimator.SetBool("AnimateSpikeHazard", true);
            }

            else
            {
                //Activate shield
                CubeRoll.ptr.EnableShield(5);
                CubeRoll.ptr.isInvincible = true;

                //Heart explosion
                HeartExplosionScript.ptr.EnableHeartExplosion();

                // Hearts are lowered only in the text here and are not written to ZPlayerPrefs,
                // unlike the shield and shoe counts.
                heartCount -= 1;
                HeartCountScript.ptr.heartText.text = Convert.ToString(heartCount);
            }
        }
    }

}
