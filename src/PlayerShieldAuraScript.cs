/*
 * Makes a shield aura follow the object tagged Player at height 1. EnableShieldAndMatchPosition
 * starts the loop and StopShield ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShieldAuraScript : MonoBehaviour
{

    public static PlayerShieldAuraScript ptr;
    GameObject player;


    private void Awake()
    {

        ptr = this;

    }


    // Start is called before the first frame update
    void Start()
    {
        
    }







    public void EnableShieldAndMatchPosition()
    {
        // The player is looked up again on every enable, so a replaced player object is still
        // found.
        player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine("MatchPositionWithPlayer");
    }

    public void StopShield()
    {
        StopCoroutine("MatchPositionWithPlayer");
    }


    IEnumerator MatchPositionWithPlayer()
    {
        while (true)
        {
            transform.position = new Vector3(player.transform.position.x, 1f, player.transform.position.z);

            // Waits for one frame's delta time, taken at the moment of the yield.
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }


}
