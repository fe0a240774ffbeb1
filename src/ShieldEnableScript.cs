/*
 * Spends one stored shield or shoe boost. Each method reads the count from the on-screen text
 * owned by ShieldCountScript or ShoeCountScript. If the count is not zero, it plays a sound unless
 * audio is disabled and activates the boost on CubeRoll for shieldEnableDuration. It then writes
 * the lowered count back to the text and to ZPlayerPrefs. The displayed text is the only live copy
 * of the count, so it must hold a plain integer.
 */
using System;
using UnityEngine;

//The following script is responsible for working the shield and shoe boosts.

public class ShieldEnableScript : MonoBehaviour {

    public AudioClip enableShieldClip;
    public AudioClip enableShoeClip;

    public static ShieldEnableScript ptr;

    /// <summary>
    /// Used as the duration for both the shield and the shoe boosts.
    /// </summary>
    public float shieldEnableDuration;

    void Awake()
    {
        ptr = this;
    }


    public void EnablePlayerShield()
    {

        int shieldCount = Convert.ToInt32(ShieldCountScript.ptr.shieldText.text);
        if (shieldCount != 0)
        {
            if (!GameController.gameCntrlScr.disableAudio)
            {
                AudioSource.PlayClipAtPoint(enableShieldClip, Camera.main.transform.position, 0.5f);
            }

            //Activate the player's shield
            CubeRoll.ptr.EnableShield(shieldEnableDuration);   

            shieldCount = Convert.ToInt32(ShieldCountScript.ptr.shieldText.text);
            shieldCount -= 1;
            ShieldCountScript.ptr.shieldText.text = Convert.ToString(shieldCount);

            // Saved under the same "Shield Count" key that ShieldCountScript.IncShieldCount
            // writes, so gains and spends share one persisted value.
            ZPlayerPrefs.SetFloat("Shield Count", shieldCount);
            ZPlayerPrefs.Save();

        }


    }


    public void EnablePlayerShoe()
    {

        int shoeCount = Convert.ToInt32(ShoeCountScript.ptr.shoeText.text);
        if (shoeCount != 0)
        {
            if (!GameController.gameCntrlScr.disableAudio)
            {
                AudioSource.PlayClipAtPoint(enableShoeClip, Camera.main.transform.position, 0.5f);
            }

            //Activate the player's shoe
            CubeRoll.ptr.EnableShoe(shieldEnableDuration);

            shoeCount = Convert.ToInt32(ShoeCountScript.ptr.shoeText.text);
            shoeCount -= 1;
            ShoeCountScript.ptr.shoeText.text = Convert.ToString(shoeCount);

            ZPlayerPrefs.SetFloat("Shoe Count", shoeCount);
            ZPlayerPrefs.Save();

        }


    }



}
