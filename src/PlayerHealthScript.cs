/*
 * Runs a health bar that drains during a live, unpaused arcade game and ends the game when it
 * empties. Two values move together: healthScale is the level the bar is heading for, stepped down
 * by a factor from GameController, and decrementVal is the shown y scale, lowered 0.001 per frame
 * until it meets targetVal. Update schedules DecrementHealthScale every frame with a one-second
 * delay, and that method cancels all pending calls, so the step happens about once a second. On
 * game over the bar lerps back to full height and to its start colour.
 */
using UnityEngine;


public class PlayerHealthScript : MonoBehaviour
{
    

    public static PlayerHealthScript ptr;

    public GameObject gameCntrl;
    private GameController gameCntrlScr;
    private Transform child;
    /// <summary>
    /// Shown height of the bar, counted down each frame toward targetVal.
    /// </summary>
    private float decrementVal = 1f;
    private float targetVal = 1f;
    /// <summary>
    /// Set once decrementVal has caught up with targetVal; only then does the next drop adopt
    /// healthScale as the new target.
    /// </summary>
    private bool adjusted;
    private bool decrementedFirstTime;
    private Renderer childRend;
    private Color colorStart = new Color(0.8f, 0.7f, 0f, 1f);
    private float resetInc;
    private Color storedColor;

    public GameObject mainMenu;
    private MainMenuScript mainMenuScr;

    public float yScale;
    public float healthScale = 1f;


    public AudioClip playerDeath;
    bool deathSoundPlayed;

    private void Awake()
    {

        ptr = this;
    }



    
    void Start()
    {

        gameCntrlScr = gameCntrl.GetComponent<GameController>();
        child = transform.GetChild(0);
        childRend = child.GetComponent<Renderer>();
        childRend.material.color = colorStart;

        mainMenuScr = mainMenu.GetComponent<MainMenuScript>();
    }


    private void OnEnable()
    {
        healthScale = 1f;
    }


    private void DecrementHealthScale()
    {

        // Levels below 30 use healthScaleDecFactor, and later levels use
        // healthScaleDecFactorActual.
        if (GameController.gameCntrlScr.currLevel < 30) { healthScale -= gameCntrlScr.healthScaleDecFactor; }
        else { healthScale -= gameCntrlScr.healthScaleDecFactorActual; }


        healthScale = RoundToSignificantDigits(healthScale, 3);

        // While the bar is still falling, healthScale keeps dropping but the target stays put
        // until the bar arrives.
        if (adjusted) { targetVal = healthScale; adjusted = false; }

        decrementedFirstTime = true;
        // Clears every call queued by the per-frame Invoke, so the next one is queued fresh on the
        // following frame.
        CancelInvoke("DecrementHealthScale");
    }


    private float RoundToSignificantDigits(float d, int digits)
    {
        if (d == 0)
            return 0;


        // Example: d = 0.0123 gives Log10 of about -1.91, floor -2, plus 1 = -1, so scale = 0.1;
        // 0.123 rounded to 3 places times 0.1 keeps 0.0123, which is three significant digits.
        float scale = (float)System.Math.Pow(10, System.Math.Floor(System.Math.Log10(System.Math.Abs(d))) + 1);
        return scale * (float)System.Math.Round(d / scale, digits);
    }


    public void IncreaseHealthBar(float inc)
    {
        // How far the bar's target or its falling value would overshoot full; at 0 or below the
        // gain fits, otherwise the bar is clamped to 1.
        float adjustedScale = (System.Math.Max(healthScale, decrementVal) + inc) - 1f;


        // Example: healthScale 0.6, decrementVal 0.7, inc 0.5 gives 0.7 + 0.5 - 1 = 0.2, so both
        // are set to 1; targetVal is not touched here.
        if (adjustedScale <= 0f)
        {
            healthScale += inc;
            decrementVal += inc;
        }
        else
        {
            healthScale = 1f;
            decrementVal = 1f;
        }

        childRend.material.color = TranslateHealthToColor();
    }




    private Color TranslateHealthToColor()
    {
        // Green follows the current height: a full bar gives 0.7, the same as colorStart, and at
        // height 0.3 green reaches 0, leaving pure red.
        Color localCol = new Color(0.8f, transform.localScale.y - 0.3f, 0f, 1f);

        return localCol;
    }



    /// <summary>
    /// Called once per frame during game over; resetInc grows by 0.025 per call, so the lerps reach
    /// full after 40 calls.
    /// </summary>
    public void ResetBarOnGameOver()
    {

        transform.localScale = new Vector3(1, Mathf.Lerp(healthScale, 1f, resetInc), 1);
        childRend.material.color = Color.Lerp(storedColor, colorStart, resetInc);

        decrementVal = 1f;
        targetVal = 1f;
        resetInc += 0.025f;
    }

    // Update is called once per frame
    void Update()
    {
        yScale = transform.localScale.y;


        if (gameCntrlScr.isArcade == true && gameCntrlScr.gameOver == false && PauseProcessorScript.ptr.gamePaused == false)
        {
            deathSoundPlayed = false;


            // Clears the reset progress so that the next game over animates from the start again.
            if (resetInc > 0f) { resetInc = 0f; }


            Invoke("DecrementHealthScale", 1f);


            if (!adjusted)
            {
                // The bar holds still until the first scheduled drop, about a second into play.
                if (decrementedFirstTime && decrementVal > 0)
                {

                    decrementVal -= 0.001f;

                    decrementVal = RoundToSignificantDigits(decrementVal, 3);


                    transform.localScale = new Vector3(1, decrementVal, 1);


                    // Snaps onto the target so that the bar never falls below it.
                    if (decrementVal <= targetVal) { decrementVal = targetVal; adjusted = true; }

                    childRend.material.color = TranslateHealthToColor();


                }


            }
        }

        if (gameCntrlScr.gameOver == true) { CancelInvoke("DecrementHealthScale"); }




        if (gameCntrlScr.gameOver == true && mainMenuScr.mainMenuAway == false)
        {
            // The colour is re-read every frame, so each colour lerp starts from the previous
            // frame's result.
            storedColor = childRend.material.color;
            ResetBarOnGameOver();
        }



        // Below 0.01 the game ends; deathSoundPlayed limits the clip to one play until play
        // resumes and clears it.
        if (transform.localScale.y < 0.01f)
        {
            gameCntrlScr.startGame = false;
            gameCntrlScr.gameOver = true;

            if (gameCntrlScr.disableAudio == false && deathSoundPlayed == false)
            {

                AudioSource.PlayClipAtPoint(playerDeath, Camera.main.transform.position, (0.25f));
                deathSoundPlayed = true;
            }
        }

    }
}
