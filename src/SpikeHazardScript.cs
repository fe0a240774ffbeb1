/*
 * Drives one pooled spike hazard. PositionSpikeAndAnimateMain starts a loop that runs while the
 * game is in arcade mode. Every spikeAppearanceFrequency seconds the loop moves the hazard to a
 * free spot chosen by PlatesProcessor and starts its animation. Animation events call back into
 * the shadow coroutines and the camera shake. Reset turns the animation off and deactivates the
 * object once the game is over or the hazard has been marked for removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//The script attached to an individual spike hazard.

public class SpikeHazardScript : MonoBehaviour {

    Transform shadow;
    private Vector3 scaleVec = new Vector3(1, 1, 0.05f);
    Vector3 posVec;
    Animator animController;

    //Hide in randomly generated position
    Vector3 locVec;

    GameObject gameProcessor;
    GameController gameCntrlScr;

    //Will be animating these spikes
    Animator spikesAnimator;


    //Platform randomizer
    GameObject platesProc;
    PlatesProcessor platesProcScr;

    //Screen shake
    GameObject camera;
    CameraQuake cameraScr;

    bool killThis;

    void Awake()
    {

        // The shadow is found as the ninth child by index, so the prefab's child order must keep
        // it there.
        shadow = transform.GetChild(8);
        scaleVec = shadow.transform.localScale;
        animController = GetComponent<Animator>();

        gameProcessor = GameObject.FindGameObjectWithTag("GameController");
        gameCntrlScr = gameProcessor.GetComponent<GameController>();

        platesProc = GameObject.FindGameObjectWithTag("PlatesProcessor");
        platesProcScr = platesProc.GetComponent<PlatesProcessor>();

        camera = GameObject.FindGameObjectWithTag("MainCamera");
        cameraScr = camera.GetComponent<CameraQuake>();

    }

    private void OnEnable()
    {
        // A reused pooled object starts each activation unmarked, so Reset leaves it active until
        // Update sees a game over.
        killThis = false;
    }


    /// <summary>
    /// Called by an animation event of the AnimateSpikeHazard clip, as are ContractShadow,
    /// EnableShake and DisableShake.
    /// </summary>
    void EnableShadowWork()
    {
        StartCoroutine("ExpandShadow");
    }


    IEnumerator ExpandShadow()
    {
        //Shows thesssssss spikes

        shadow = transform.GetChild(8);
        scaleVec = shadow.transform.localScale;

        // The shadow starts at y = -0.5 and rises 0.05 every 0.05 s, so it takes about half a
        // second to pass y = 0 before it starts growing.
        posVec = new Vector3(shadow.transform.position.x, -0.5f, shadow.transform.position.z);


        while (shadow.transform.position.y <= 0.0f)
        {
            posVec.y += 0.05f;
            shadow.transform.position = posVec;
            yield return new WaitForSeconds(0.05f);
        }

        // Scale grows by 0.03 per step in x and y until x passes 2.2, while z keeps its captured
        // value. Starting from a scale of 1.0 this takes 41 steps, about 2 s.
        while (shadow.transform.localScale.x <= 2.2f)
        {
            scaleVec.x += 0.03f;
            scaleVec.y += 0.03f;
            shadow.transform.localScale = scaleVec;
            yield return new WaitForSeconds(0.05f);
        }
        
    }

    void ContractShadow()
    {
        StartCoroutine("ContractShadowEnum");
    }


    IEnumerator ContractShadowEnum()
    {

        
        
        // Shrinks by 0.065 per step from the scale ExpandShadow left in scaleVec until x drops
        // below 1.0. It then drops the shadow back to y = -0.5, ready for the next cycle.
        while (shadow.transform.localScale.x >= 1.0f)
        {
            scaleVec.x -= 0.065f;
            scaleVec.y -= 0.065f;
            shadow.transform.localScale = scaleVec;
            yield return new WaitForSeconds(0.05f);
            
        }
        

        posVec = new Vector3(shadow.transform.position.x, -0.5f, shadow.transform.position.z);
        shadow.transform.position = posVec;
        
    }

    /// <summary>
    /// Clearing the bool stops the spike animation. The object stays active for the next pass of
    /// the placement loop unless the game is over or Update has marked it.
    /// </summary>
    void Reset()
    {
        animController.SetBool("AnimateSpikeHazard", false);
        if (gameCntrlScr.gameOver || killThis)
        {
            gameObject.SetActive(false);


        }
        
    }


    IEnumerator PositionSpikeAndAnimate()
    {
        // isArcade is checked only once per wait, so the loop ends at its next wake after arcade
        // mode ends.
        while (gameCntrlScr.isArcade)
        {
            locVec = platesProcScr.RandomUnregisteredLocation();

            locVec.y = -0.5f;

            spikesAnimator = GetComponent<Animator>();

            spikesAnimator.enabled = true;
            spikesAnimator.SetBool("AnimateSpikeHazard", true);

            gameObject.SetActive(true);
            transform.position = locVec;

            yield return new WaitForSeconds(gameCntrlScr.spikeAppearanceFrequency);
        }

    }

    public void PositionSpikeAndAnimateMain()
    {
        StartCoroutine("PositionSpikeAndAnimate");
    }

    void EnableShake()
    {
        cameraScr.ShakeItBaby();
    }

    void DisableShake()
    {
        cameraScr.StopShaking();
    }

    private void Update()
    {
        // Checked every frame. Once the game is over, the placement loop stops and the hazard is
        // marked, so the next Reset deactivates it.
        if (gameCntrlScr.gameOver)
        {
            cameraScr.StopShaking();
            StopCoroutine("PositionSpikeAndAnimate");
            killThis = true;
        }
    }

    /// <summary>
    /// Unlike the game-over path in Update, this does not mark the hazard, so Reset leaves the
    /// object active.
    /// </summary>
    public void StopHazard()
    {
        StopCoroutine("PositionSpikeAndAnimate");
        cameraScr.StopShaking();
    }

}
