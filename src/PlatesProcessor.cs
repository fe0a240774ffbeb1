/*
 * Keeps track of which plate cells on the square grid are free and which hold a plate, spawns
 * pooled plates onto random free cells, and recycles a plate when it is matched or squished. Cells
 * are stored as indexes in list (free) and occList (occupied). LocationSetter moves an index from
 * the free list to the occupied one and turns it into a world position. The recycle steps use
 * StepsCounterForGrid to turn the plate's position back into its index. Each match also feeds two
 * combo windows, each run by a pair of coroutines, which award coins when enough matches land in
 * time. Start caches the pooler components and calls ResetPlatesProcessor, and GetQuadsAndPlayer
 * must run before any match is scored outside training.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PlatesProcessor : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set in Awake; other scripts reach this processor through it.
    /// </summary>
    public static PlatesProcessor platesProcScr;
    private GameObject player;
    public Transform platePrefab;
    public GameObject flashCubePrefab;
    public GameObject matchBeamSoulPrefab;
    public GameObject plusonePrefab;
    public GameObject plustwoPrefab;
    public GameObject plusthreePrefab;
    public GameObject minusonePrefab;
    public AudioClip matchClip;
    public AudioClip plustwoClip;
    public AudioClip plusthreeClip;
    public AudioClip clip3XCombo;
    public AudioClip clip6XCombo;
    public AudioClip squishClip1, squishClip2, pacmanSquishClip1;
    public long score;
    public GameObject gameCntrl;
    private GameController gameCntrlSrc;
    private CubeRoll playerScript;
    public bool gotQuads;
    /// <summary>
    /// Free grid cells, each stored as row * platformSize + column; spawning takes indexes from
    /// here and recycling puts them back.
    /// </summary>
    public List<int> list = new List<int>();
    public double listCountTest;
    /// <summary>
    /// Grid indexes that hold a plate; the spawn and recycle steps move indexes between this list
    /// and list.
    /// </summary>
    public List<int> occList = new List<int>();    
    private Renderer flashRend;
    public bool platesSpawnEnabled = true;
    private GameObject flashCubeInstance;
    private List<GameObject> flashCubeInstanceList;
    private GameObject matchBeamSoulInstance;
    private GameObject plusoneInstance, plustwoInstance, plusthreeInstance, minusoneInstance;
    /// <summary>
    /// True while the matching clock and processing coroutines run; a match starts them only when
    /// the flag is false.
    /// </summary>
    public bool comboClockRunning3x, comboClockRunning6x;
    /// <summary>
    /// Matches counted and whole seconds elapsed in each combo window; both go back to zero when
    /// the window stops.
    /// </summary>
    public int comboCounter3x, comboCounter6x, comboTime3x, comboTime6x;
    private int secondsCount, secondsGap;
    public AudioClip emergeClip;
    public GameObject plateParentPoolerObj, platePoolerObj, grapesPoolerObj, ghostsPoolerObj, grenadesPoolerObj;
    private ObjectPooler matchBeamSoulPoolerScr, plusonePoolerScr, plustwoPoolerScr, plusthreePoolerScr, minusonePoolerScr, plateParentPoolerScr;
    private ObjectPoolerAndMaterial flashCubePoolerScr;
    private ObjectPoolerAndMaterialTag platePoolerScr;
    private ObjectPoolerAndTag grapesPoolerScr, grenadesPoolerScr;
    private ObjectPoolerAndGhostMaterialTag ghostsPoolerScr;
    /// <summary>
    /// Set when a window's award fires; StopTheClock3x and StopTheClock6x clear them again.
    /// </summary>
    private bool done3x, done4x;
    private List<AudioClip> squishList = new List<AudioClip>();
    private List<int> secondsGapList = new List<int>();
    private List<string> scoreMilestonesList = new List<string>();
    public GameObject healthBar;
    private PlayerHealthScript healthBarScr;
    private int[] secondsGapArr;
    private string[] scoreMilestones;
    /// <summary>
    /// While true, matches play sounds and recycle plates but change no score or health, and the
    /// health particles are skipped.
    /// </summary>
    public bool trainingStarted;
    private int waitUnitCount;
    private bool firstCubeCaptured, secondCubeCaptured, thirdCubeCaptured;
    /// <summary>
    /// TrainingMode sets this when it spawns. It clears it once the free-cell count equals the
    /// tutorial's plate limit, and the next pass spawns again.
    /// </summary>
    private bool plateAvailableForTraining;
    private int hitCount;
    public int trainingCubeCount;

    private void Awake()
    {
        platesProcScr = this;
    }

    /// <summary>
    /// In-place Fisher–Yates shuffle. Each position a swaps with a random index from a to the end,
    /// since the int overload of Random.Range excludes its upper bound. An empty list is left as it
    /// is.
    /// </summary>
    public void reshuffleList(List<int> numbers)
    {
        for (int a = 0; a < numbers.Count; a++)
        {
            var temp = numbers[a];
            int rnd = Random.Range(a, numbers.Count);
            numbers[a] = numbers[rnd];
            numbers[rnd] = temp;
        }
    }

    /// <summary>
    /// Same in-place shuffle as reshuffleList, for an int array.
    /// </summary>
    public void reshuffleArr(int[] numbers)
    {
        for (int a = 0; a < numbers.Length; a++)
        {
            var temp = numbers[a];
            int rnd = Random.Range(a, numbers.Length);
            numbers[a] = numbers[rnd];
            numbers[rnd] = temp;
        }
    }

    /// <summary>
    /// Same shuffle for clips; ProcessSquish uses it to pick a random squish sound.
    /// </summary>
    private void reshuffleAudioList(List<AudioClip> audio)
    {
        for (int a = 0; a < audio.Count; a++)
        {
            var temp = audio[a];
            int rnd = Random.Range(a, audio.Count);
            audio[a] = audio[rnd];
            audio[rnd] = temp;
        }
    }

    /// <summary>
    /// Same shuffle for strings.
    /// </summary>
    public void reshuffleStrList(List<string> tags)
    {
        for (int a = 0; a < tags.Count; a++)
        {
            var temp = tags[a];
            int rnd = Random.Range(a, tags.Count);
            tags[a] = tags[rnd];
            tags[rnd] = temp;
        }
    }

    /// <summary>
    /// Returns the world position of a random free cell without claiming it, so the index stays in
    /// list. With no free cell it returns the origin.
    /// </summary>
    public Vector3 RandomUnregisteredLocation()
    {
        reshuffleList(list);
        Vector3 vc = new Vector3(0f, 0f, 0f);
        if (list.Count > 0)
        {
            int tempOne = list[0];            
            // The index splits into a row (z) and a column (x). platformSize is an integer, so the
            // division already truncates.
            int tempTwo = (int)(Mathf.Floor(tempOne / GameController.gameCntrlScr.platformSize));
            int tempThree = tempOne % GameController.gameCntrlScr.platformSize;
            // Cells are 4 units apart, starting at -6. With platformSize 4, index 6 gives row 1
            // and column 2, so x = 2 and z = -2.
            vc.x = (tempThree * 4) - 6;
            vc.z = (tempTwo * 4) - 6;            
        }
        return vc;
    }

    /// <summary>
    /// Claims a random free cell: it takes the index out of list, records it in occList and returns
    /// its world position, using the same mapping as RandomUnregisteredLocation. With no free cell
    /// it returns the origin and claims nothing.
    /// </summary>
    public Vector3 LocationSetter()
    {
        reshuffleList(list);
        Vector3 vc = new Vector3(0f, 0f, 0f);
        if (list.Count > 0)
        {
            int tempOne = list[0];
            // Taking the index out of the free list keeps later calls from picking this cell until
            // it is recycled.
            list.Remove(tempOne);
            occList.Add(tempOne);
            int tempTwo = (int) (Mathf.Floor(tempOne / GameController.gameCntrlScr.platformSize));
            int tempThree = tempOne % GameController.gameCntrlScr.platformSize;
            vc.x = (tempThree * 4) - 6;
            vc.z = (tempTwo * 4) - 6;            
        }
        return vc;
    }

    /// <summary>
    /// Mirrors a point through the vertical axis at the origin: x and z are negated and y is kept,
    /// so (2, 0, -6) becomes (-2, 0, 6).
    /// </summary>
    public Vector3 OppLocationSetter(Vector3 loc)
    {
        Vector3 vc = new Vector3(-loc.x, loc.y, -loc.z);
        return vc;
    }

    /// <summary>
    /// Claims a cell and returns its position exactly as LocationSetter does.
    /// </summary>
    public Vector3 LocationSetterCoin()
    {
        reshuffleList(list);
        Vector3 vc = new Vector3(0f, 0f, 0f);
        if (list.Count > 0)
        {
            int tempOne = list[0];
            list.Remove(tempOne);
            occList.Add(tempOne);
            int tempTwo = (int)(Mathf.Floor(tempOne / GameController.gameCntrlScr.platformSize));
            int tempThree = tempOne % GameController.gameCntrlScr.platformSize;
            vc.x = (tempThree * 4) - 6;
            vc.z = (tempTwo * 4) - 6;
        }
        return vc;
    }

    /// <summary>
    /// Opens the three-match window. The running flag is set first because both coroutines loop
    /// only while it is true. They are started by name so that StopTheClock3x can stop them by
    /// name.
    /// </summary>
    private void StartComboClockMain3x()
    {
        comboClockRunning3x = true;
        StartCoroutine("StartComboClock3x");
        StartCoroutine("ComboProcessing3x");
    }

    /// <summary>
    /// Runs every frame. Once three matches are counted with fewer than four seconds elapsed and no
    /// award yet, it grants the 3x combo. The window closes when the clock passes two seconds,
    /// about three seconds after it opened.
    /// </summary>
    private IEnumerator ComboProcessing3x()
    {
        while (comboClockRunning3x)
        {                        
            if (comboTime3x < 4 && comboCounter3x >= 3 && !done3x)
            {
                ComboAward(3);
                if (!GameController.gameCntrlScr.disableAudio)
                {
                    AudioSource.PlayClipAtPoint(clip3XCombo, Camera.main.transform.position, 1.5f);
                }
            }

            if (comboTime3x > 2)
            {
                StopTheClock3x();
            }
            yield return null;
        }
    }

    /// <summary>
    /// Adds one to comboTime3x after each full second while the window is open.
    /// </summary>
    private IEnumerator StartComboClock3x()
    {
        while (comboClockRunning3x)
        {
            yield return new WaitForSeconds(1f);
            comboTime3x++;            
        }
    }

    /// <summary>
    /// Closes the window and zeroes its counter, clock and award flag, so the next match starts a
    /// fresh window.
    /// </summary>
    private void StopTheClock3x()
    {
        comboClockRunning3x = false;
        StopCoroutine("StartComboClock3x");
        StopCoroutine("ComboProcessing3x");
        comboCounter3x = 0;
        comboTime3x = 0;
        done3x = false;
    }


    /// <summary>
    /// Opens the six-match window, run the same way as the three-match one.
    /// </summary>
    private void StartComboClockMain6x()
    {
        comboClockRunning6x = true;
        StartCoroutine("StartComboClock6x");
        StartCoroutine("ComboProcessing6x");
    }

    /// <summary>
    /// Awards once six matches land while fewer than six seconds have elapsed; the window closes
    /// when the clock passes six.
    /// </summary>
    private IEnumerator ComboProcessing6x()
    {
        while (comboClockRunning6x)
        {
            if (comboTime6x < 6 && comboCounter6x >= 6 && !done4x)
            {                    
                ComboAward(4);
                if (!GameController.gameCntrlScr.disableAudio)
                {
                    AudioSource.PlayClipAtPoint(clip6XCombo, Camera.main.transform.position, 1.5f);
                }
            }

            if (comboTime6x > 6)
            {
                StopTheClock6x();
            }
            yield return null;
        }
    }

    private IEnumerator StartComboClock6x()
    {
        while (comboClockRunning6x)
        {
            yield return new WaitForSeconds(1f);
            comboTime6x++;            
        }
    }

    /// <summary>
    /// Resets the six-match window the same way StopTheClock3x resets the three-match one.
    /// </summary>
    private void StopTheClock6x()
    {
        comboClockRunning6x = false;
        StopCoroutine("StartComboClock6x");
        StopCoroutine("ComboProcessing6x");
        comboCounter6x = 0;
        comboTime6x = 0;
        done4x = false;
    }

    /// <summary>
    /// Applies a combo reward: it shows the effect at the player and reports an achievement. It
    /// adds coins by parsing the on-screen coins text, adding to it and writing it back: case 3
    /// adds 2, case 4 adds 3 and case 6 adds 2. Coin text that is not an integer makes
    /// Convert.ToInt32 throw.
    /// </summary>
    private void ComboAward(int comboVal)
    {
        switch (comboVal)
        {            
            case 3:
                TrainingTextScript.ptr.doneComboTrg = true;
                done3x = true;
                // Closing the window here also resets comboCounter3x, so the next three matches
                // start over.
                StopTheClock3x();
                ThreeXScript.ptr.transform.position = CubeRoll.ptr.transform.position;
                ThreeXScript.ptr.Enable3XChild();
                ComboRingEffect.ptr.EnableRingEffectMain();
                string currCoinsString = ScoreProcessor.scoreProcScr.coins.text;
                int currCoinCount = System.Convert.ToInt32(currCoinsString);
                currCoinCount += 2;
                ScoreProcessor.scoreProcScr.coins.text = System.Convert.ToString(currCoinCount);
                ComboCoinRewardScript.ptr.RunCoinRewardSequence(2);
                GooglePlaySetup.ptr.ThreeComboAchieved();
                break;
            case 4:                
                done4x = true;
                StopTheClock6x();
                FourXScript.ptr.transform.position = CubeRoll.ptr.transform.position;
                FourXScript.ptr.Enable4XChild();
                ComboRingEffectSquare.ptr.EnableRingEffectMain();
                currCoinsString = ScoreProcessor.scoreProcScr.coins.text;
                currCoinCount = System.Convert.ToInt32(currCoinsString);
                currCoinCount += 3;
                ScoreProcessor.scoreProcScr.coins.text = System.Convert.ToString(currCoinCount);
                ComboCoinRewardScript.ptr.RunCoinRewardSequence(3);
                break;
            case 6:
                done4x = true;
                StopTheClock6x();
                FourXScript.ptr.transform.position = CubeRoll.ptr.transform.position;
                FourXScript.ptr.Enable4XChild();
                currCoinsString = ScoreProcessor.scoreProcScr.coins.text;
                currCoinCount = System.Convert.ToInt32(currCoinsString);
                currCoinCount += 2;
                ScoreProcessor.scoreProcScr.coins.text = System.Convert.ToString(currCoinCount);
                GooglePlaySetup.ptr.SixComboAchieved();
                break;
        }
    }

    /// <summary>
    /// Plays the clip whenever audio is enabled, but the rest happens only outside training. It
    /// places and shows the floating score text and adds scoreVal to the score and the level-up
    /// count. It raises the health bar by the game's health factor times healthMultiplier, and then
    /// runs the level and enemy checks on the new total.
    /// </summary>
    private void SetScoreAndHealth(GameObject plate, AudioClip clip, GameObject scorePrefabInstance, Vector3 scorePrefabLoc, long scoreVal, float healthMultiplier)
    {        
        if (!gameCntrlSrc.disableAudio)
        {
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
        }
        if (!trainingStarted)
        {
            scorePrefabInstance.transform.position = scorePrefabLoc;
            scorePrefabInstance.SetActive(true);
            score += scoreVal;
            ScoreProcessor.scoreProcScr.UpdateScore(score);
            ScoreProcessor.scoreProcScr.levelUpCount++;
            // Together with the increment above, levelUpCount rises by scoreVal in all.
            ScoreProcessor.scoreProcScr.levelUpCount = ScoreProcessor.scoreProcScr.levelUpCount - 1f + scoreVal;
            healthBarScr.IncreaseHealthBar(gameCntrlSrc.healthScaleDecFactorActual * healthMultiplier);
            // Player health gains one point only while it is below 100.
            if (playerScript.playerHealth < 100)
            {
                playerScript.playerHealth += 1;
            }            
            // The old total is saved before scoreVal is added, and then the level and enemy checks
            // run against the updated counter.
            GameController.gameCntrlScr.prevScoreCounter = GameController.gameCntrlScr.scoreCounter;
            GameController.gameCntrlScr.scoreCounter += scoreVal;
            GameController.gameCntrlScr.LevelChecker();
            GameController.gameCntrlScr.CheckEnemyEnable();
        }

    }

    /// <summary>
    /// Handles a plate that is squished rather than matched; only plates with a PlateExploder are
    /// processed. It plays a theme sound, shows a colored squish particle and a -1 popup, and takes
    /// one point off the score. It then cancels the plate's pending timers and returns its cell to
    /// the free list.
    /// </summary>
    public void ProcessSquish(GameObject plate)
    {
        PlateExploder pteScr = plate.GetComponent<PlateExploder>();

        if (pteScr)
        {
            switch (ThemesProcessor.ptr.currThemeIndex)
            {
                case 1:
                    // Theme 1 shuffles the two squish clips and plays the first, which gives a
                    // random one of the two.
                    reshuffleAudioList(squishList);
                    if (!gameCntrlSrc.disableAudio)
                    {
                        AudioSource.PlayClipAtPoint(squishList[0], Camera.main.transform.position, 1f);
                    }
                    break;
                case 2:
                    if (!gameCntrlSrc.disableAudio)
                    {
                        AudioSource.PlayClipAtPoint(pacmanSquishClip1, Camera.main.transform.position, 1f);
                    }
                    break;
                case 3:
                    if (!gameCntrlSrc.disableAudio)
                    {
                        AudioSource.PlayClipAtPoint(pacmanSquishClip1, Camera.main.transform.position, 1f);
                    }
                    break;
            }
            GameObject objPoolObjGO = GrapesSquishPoolerScr.ptr.gameObject;
            ObjectPooler objPoolScrInst = objPoolObjGO.GetComponent<ObjectPooler>();
            GameObject newPooledFlashCube = objPoolScrInst.GetPooledObject();
            // The particle sits at the plate's x and z just above the floor. Its color string
            // follows the theme, and other theme indexes leave it unchanged.
            newPooledFlashCube.transform.position = new Vector3(plate.transform.position.x, 0.05f, plate.transform.position.z);
            switch (ThemesProcessor.ptr.currThemeIndex)
            {
                case 1:
                    newPooledFlashCube.GetComponent<PlateExplodeParticleScript>().plateColor = "darkpurple";
                    break;
                case 2:
                    newPooledFlashCube.GetComponent<PlateExplodeParticleScript>().plateColor = "red";
                    break;
                case 3:
                    newPooledFlashCube.GetComponent<PlateExplodeParticleScript>().plateColor = "orange";
                    break;
            }            
            Vector3 minusOneLoc = new Vector3(plate.transform.position.x, 2f, plate.transform.position.z);
            minusoneInstance = minusonePoolerScr.GetPooledObject();
            minusoneInstance.transform.position = minusOneLoc;
            minusoneInstance.SetActive(true);
            // The score is lowered only when it is positive, so it never drops below zero here.
            if (score > 0)
            {
                score -= 1;
                ScoreProcessor.scoreProcScr.UpdateScore(score);
                ScoreProcessor.scoreProcScr.levelUpCount--;
                ScoreProcessor.scoreProcScr.levelUpCount = ScoreProcessor.scoreProcScr.levelUpCount + 1f - 1f;
                GameController.gameCntrlScr.prevScoreCounter = GameController.gameCntrlScr.scoreCounter;
                GameController.gameCntrlScr.scoreCounter -= 1;
            }
            GameController.gameCntrlScr.CheckEnemyEnable();
            newPooledFlashCube.SetActive(true);
            // Cancelling the plate's pending Invoke calls stops its lifecycle timers from firing
            // after the plate is parked and reused.
            pteScr.KillBooleans();
            pteScr.CancelInvoke("InitiateDestroy");
            pteScr.CancelInvoke("MainClearOut");
            pteScr.CancelInvoke("SetNearingDeath");
            pteScr.CancelInvoke("SetOnTheEdge");
            pteScr.CancelInvoke("SetDeath");
            pteScr.CancelInvoke("DisableKilling");                        
            //----RECYCLE THE PLATES START--//
            int tempx, tempz;
            int tempzz = 0;            
            // The cell index must be read from the plate's position before the plate is moved
            // offscreen below.
            tempx = StepsCounterForGrid(plate.transform.position.x);
            tempz = StepsCounterForGrid(plate.transform.position.z);
            // StepsCounterForGrid gives a 1-based column and row, so this equals (row - 1) * size
            // + (column - 1), the index LocationSetter used. With size 4, tempx 3 and tempz 2: 8 -
            // 1 - 1 = 6.
            tempzz = (GameController.gameCntrlScr.platformSize * tempz) - (GameController.gameCntrlScr.platformSize - tempx) - 1;
            list.Add(tempzz);
            occList.Remove(tempzz);

            // The plate must still have its spawn parent here. Both are deactivated and parked at
            // (100, 2, 100), and the plate is detached and given back its flat scale so the pools
            // can hand them out again.
            plate.SetActive(false);
            plate.transform.parent.gameObject.SetActive(false);
            plate.transform.parent.transform.position = new Vector3(100f, 2f, 100f);
            plate.transform.parent = null;
            plate.transform.localScale = new Vector3(1f, 1f, 0.01f);
            plate.transform.position = new Vector3(100f, 2f, 100f);
            //--RECYCLE THE PLATES FINISH--//

        }
    }

    /// <summary>
    /// Turns a world x or z coordinate into a 1-based grid step, using the player's y scale as the
    /// cell size. Positive coordinates count half the grid plus the cells up to the point; other
    /// coordinates count back from the far side. With platformSize 4 and a scale of 4, x = 2 gives
    /// 2 + (2 + 2) / 4 = 3, and x = -6 gives 4 - (6 + 2) / 4 - 1 = 1.
    /// </summary>
    public int StepsCounterForGrid(float loc)
    {
        int retval = 0;
        float stepsFl = 0;
        if (loc > 0)
        {
            stepsFl += GameController.gameCntrlScr.platformSize * 0.5f;
            float tempEst = loc + (CubeRoll.ptr.gameObject.transform.localScale.y * 0.5f);
            stepsFl += (tempEst) / CubeRoll.ptr.gameObject.transform.localScale.y;
            // Convert.ToInt32 rounds to the nearest integer, and halves go to the even one; it
            // does not truncate.
            retval = System.Convert.ToInt32(stepsFl);

        }
        else
        {
            float loc2 = Mathf.Abs(loc) + (CubeRoll.ptr.gameObject.transform.localScale.y * 0.5f);
            stepsFl += loc2 / CubeRoll.ptr.gameObject.transform.localScale.y;
            retval = System.Convert.ToInt32(stepsFl);
            retval = GameController.gameCntrlScr.platformSize - retval - 1;
        }
        return retval;
    }

    /// <summary>
    /// Handles a matched plate. It cancels the plate's timers, returns its cell to the free list,
    /// shows a flash cube and beam at the plate, feeds both combo windows and scores the match by
    /// plateState. JustArrived gives 1 point with health factor 3, NearingDeath 2 with 6, OnTheEdge
    /// 3 with 9, and any other state 2 with 2.
    /// </summary>
    public void ProcessPlateObjectAndLists(GameObject plate, string plateState)
    {
        // Counted on every match, in training or not.
        trainingCubeCount += 1;
        {
            PlateExploder pteScr = plate.GetComponent<PlateExploder>();
            pteScr.KillBooleans();
            pteScr.CancelInvoke("InitiateDestroy");
            pteScr.CancelInvoke("MainClearOut");
            pteScr.CancelInvoke("SetNearingDeath");
            pteScr.CancelInvoke("SetOnTheEdge");
            pteScr.CancelInvoke("SetDeath");
            pteScr.CancelInvoke("DisableKilling");
            //----RECYCLE THE PLATES START--//
            int tempx, tempz;
            int tempzz = 0;
            tempx = StepsCounterForGrid(plate.transform.position.x);
            tempz = StepsCounterForGrid(plate.transform.position.z);
            tempzz = (GameController.gameCntrlScr.platformSize * tempz) - (GameController.gameCntrlScr.platformSize - tempx) - 1;
            list.Add(tempzz);
            occList.Remove(tempzz);

            plate.SetActive(false);
            plate.transform.parent.gameObject.SetActive(false);
            Vector3 flashCubeVector = new Vector3(plate.transform.position.x, 25f, plate.transform.position.z);
            Vector3 matchBeamVector = new Vector3(plate.transform.position.x, 0f, plate.transform.position.z);
            matchBeamSoulInstance = matchBeamSoulPoolerScr.GetPooledObject();
            Vector3 flashTextVector = new Vector3(plate.transform.position.x, 2f, plate.transform.position.z);            
            flashCubeInstanceList = flashCubePoolerScr.GetPooledObjectList();
            if (!trainingStarted)
            {
                HealthMainContainerScript.ptr.EnableParticles();
            }
            // Uses the first pooled flash cube whose tag equals the plate's tag; if none matches,
            // the cube from the previous match is used again.
            foreach (GameObject flashCube in flashCubeInstanceList)
            {                
                if (plate.tag == flashCube.tag)                
                {
                    flashCubeInstance = flashCube;                    
                    break;
                }                
            }            
            // Each window is started only if it is not already open, so later matches add to the
            // running count instead of restarting the clock.
            if (!comboClockRunning3x)
            {
                StartComboClockMain3x();
            }

            if (!comboClockRunning6x)
            {
                StartComboClockMain6x();
            }            
            flashCubeInstance.transform.position = flashCubeVector;
            flashCubeInstance.SetActive(true);
            matchBeamSoulInstance.transform.position = matchBeamVector;
            matchBeamSoulInstance.SetActive(true);            
            // The counters rise after the windows are started, so the first match of a new window
            // counts as one.
            comboCounter3x++;
            comboCounter6x++;
            if (plateState == "JustArrived")
            {
                plusoneInstance = plusonePoolerScr.GetPooledObject();
                SetScoreAndHealth(plate, matchClip, plusoneInstance, flashTextVector, 1, 3f);
            }
            else if (plateState == "NearingDeath")
            {
                plustwoInstance = plustwoPoolerScr.GetPooledObject();
                SetScoreAndHealth(plate, plustwoClip, plustwoInstance, flashTextVector, 2, 6f);
            }
            else if (plateState == "OnTheEdge")
            {
                plusthreeInstance = plusthreePoolerScr.GetPooledObject();
                SetScoreAndHealth(plate, plusthreeClip, plusthreeInstance, flashTextVector, 3, 9f);
            }
            else 
            {
                plustwoInstance = plustwoPoolerScr.GetPooledObject();
                SetScoreAndHealth(plate, plustwoClip, plustwoInstance, flashTextVector, 2, 2f);
            }

            // Same offscreen parking as in ProcessSquish.
            plate.transform.parent.transform.position = new Vector3(100f, 2f, 100f);
            plate.transform.parent = null;
            plate.transform.localScale = new Vector3(1f, 1f, 0.01f);
            plate.transform.position = new Vector3(100f, 2f, 100f);
            //--RECYCLE THE PLATES FINISH--//
            if (hitCount == 0)
            {
                // While the stored FIRST_CUBE_HIT value read in Start is zero, a match stores 1
                // and reports the first-cube achievement.
                ZPlayerPrefs.SetInt("FIRST_CUBE_HIT", 1);
                GooglePlaySetup.ptr.MyFirstCubeAchieved();
            }
        }
    }
    /// <summary>
    /// Restores the spawn tables from the arrays cached in Start and picks the spawn gap for the
    /// current arcade level, so arcadeLevel must be a valid index into that array. It then empties
    /// occList and refills the free list with every index from 0 to platformSize squared minus 1; a
    /// size of 4 gives 0 to 15.
    /// </summary>
    public void ResetPlatesProcessor()
    {
        secondsGapList.Clear();
        scoreMilestonesList.Clear();        
        secondsGapList.AddRange(secondsGapArr);
        scoreMilestonesList.AddRange(scoreMilestones);
        secondsGap = secondsGapArr[gameCntrlSrc.arcadeLevel];
        list.Clear();
        occList.Clear();
        for (int a = 0; a < (GameController.gameCntrlScr.platformSize * GameController.gameCntrlScr.platformSize); a++)
        {
            list.Add(a);
        }
    }

    /// <summary>
    /// Caches the game controller, its spawn tables and every pooler component before calling
    /// ResetPlatesProcessor, which reads those tables.
    /// </summary>
    public void Start()
    {
        gameCntrlSrc = gameCntrl.GetComponent<GameController>();
        secondsGapArr = gameCntrlSrc.plateSpawnSecondsGapArr;
        scoreMilestones = gameCntrlSrc.plateSpawnScoreMiletones;
        plateParentPoolerScr = plateParentPoolerObj.GetComponent<ObjectPooler>();
        platePoolerScr = platePoolerObj.GetComponent<ObjectPoolerAndMaterialTag>();
        grapesPoolerScr = grapesPoolerObj.GetComponent<ObjectPoolerAndTag>();
        ghostsPoolerScr = ghostsPoolerObj.GetComponent<ObjectPoolerAndGhostMaterialTag>();
        grenadesPoolerScr = grenadesPoolerObj.GetComponent<ObjectPoolerAndTag>();
        flashCubePoolerScr = flashCubePrefab.GetComponent<ObjectPoolerAndMaterial>();
        matchBeamSoulPoolerScr = matchBeamSoulPrefab.GetComponent<ObjectPooler>();
        plusonePoolerScr = plusonePrefab.GetComponent<ObjectPooler>();
        plustwoPoolerScr = plustwoPrefab.GetComponent<ObjectPooler>();
        plusthreePoolerScr = plusthreePrefab.GetComponent<ObjectPooler>();
        minusonePoolerScr = minusonePrefab.GetComponent<ObjectPooler>();
        healthBarScr = healthBar.GetComponent<PlayerHealthScript>();
        ResetPlatesProcessor();
        hitCount = ZPlayerPrefs.GetInt("FIRST_CUBE_HIT");
        squishList.Add(squishClip1);
        squishList.Add(squishClip2);
}

    /// <summary>
    /// Returns true on every (units + 1)th call and resets the count at that point. With units 2,
    /// the calls return false, false, true, and then repeat.
    /// </summary>
    private bool WaitUnits(int units)
    {
        if (waitUnitCount == units)
        {
            waitUnitCount = 0;
            return true;
        }
        else
        {
            waitUnitCount++;
            return false;
        }
    }

    /// <summary>
    /// Finds the object tagged Player and caches its CubeRoll; SetScoreAndHealth reads player
    /// health through it.
    /// </summary>
    public void GetQuadsAndPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerScript = player.GetComponent<CubeRoll>();
        gotQuads = true;
    }

    /// <summary>
    /// CancelInvoke with no name cancels every pending Invoke on this behaviour.
    /// </summary>
    private void IncrementTime()
    {
        secondsCount++;
        CancelInvoke();
    }

    /// <summary>
    /// Training spawn. It claims a free cell, plays the emerge sound and parents a plate from the
    /// default pool under a pooled parent at that cell. The pool's plates are shuffled after this
    /// one is taken.
    /// </summary>
    private void PlateGenForTraining()
    {
        Vector3 newloc = LocationSetter();
        if (!gameCntrlSrc.disableAudio)
        {
            AudioSource.PlayClipAtPoint(emergeClip, Camera.main.transform.position, 1f);
        }
        GameObject newPlateParent = plateParentPoolerScr.GetPooledObject();
        newPlateParent.transform.position = newloc;
        GameObject newPlate = platePoolerScr.GetPooledObject();
        platePoolerScr.shufflePooledPlates();
        newPlate.transform.parent = newPlateParent.transform;
        newPlateParent.SetActive(true);
        newPlate.SetActive(true);
    }

    /// <summary>
    /// Normal spawn, like PlateGenForTraining, but the plate comes from the current theme's pool.
    /// Theme 0 keeps the default plate and shuffles that pool, and themes 1 to 3 swap in a grapes,
    /// ghosts or grenades object. Any other index keeps the default plate without a shuffle.
    /// </summary>
    private void PlateGenMain()
    {
        Vector3 newloc = LocationSetter();
        if (!gameCntrlSrc.disableAudio)
        {
            AudioSource.PlayClipAtPoint(emergeClip, Camera.main.transform.position, 1f);
        }
        GameObject newPlateParent = plateParentPoolerScr.GetPooledObject();
        newPlateParent.transform.position = newloc;
        GameObject newPlate = platePoolerScr.GetPooledObject();
        switch (ThemesProcessor.ptr.currThemeIndex)
        {
            case 0:
                platePoolerScr.shufflePooledPlates();
                break;
            case 1:
                newPlate = grapesPoolerScr.GetPooledObject();
                break;
            case 2:
                newPlate = ghostsPoolerScr.GetPooledObject();
                break;
            case 3:
                newPlate = grenadesPoolerScr.GetPooledObject();
                break;
        }
        newPlate.transform.parent = newPlateParent.transform;
        newPlateParent.SetActive(true);
        newPlate.SetActive(true);
    }    
    /// <summary>
    /// Acts only when a free cell exists, then cancels any further scheduled calls to itself.
    /// </summary>
    private void CreatePlatesAfterIntervals()
    {
        if (list.Count != 0)
        {
            Invoke("PlateGen", 0f);
        }
        CancelInvoke("CreatePlatesAfterIntervals");
    }

    /// <summary>
    /// Spawns up to three plates 0.2 s apart: the first always, the second if any cell is still
    /// free, and the third if more than one is.
    /// </summary>
    private IEnumerator GeneratePlate()
    {
        PlateGenMain();
        yield return new WaitForSeconds(0.2f);
            if (list.Count > 0)
            {
                PlateGenMain();
            }
        yield return new WaitForSeconds(0.2f);
            if (list.Count > 1)
            {
                PlateGenMain();
            }
    }

    /// <summary>
    /// Starts GeneratePlate only when a free cell exists, then cancels pending Invoke calls to
    /// itself so a scheduled spawn runs once.
    /// </summary>
    private void CreatePlatesNew()
    {
        if (list.Count != 0)
        {
            StartCoroutine("GeneratePlate");
        }
        CancelInvoke("CreatePlatesNew");
    }

    /// <summary>
    /// Starts the training loop only when a free cell exists. StartTrainingMode starts it with no
    /// check, and StopTrainigModeCoroutine stops it by name.
    /// </summary>
    public void CreatePlatesForTraining()
    {
        if (list.Count != 0)
        {
            StartCoroutine("TrainingMode");
        }
    }

    public void StopTrainigModeCoroutine()
    {
        StopCoroutine("TrainingMode");
    }

    public void StartTrainingMode()
    {
        StartCoroutine("TrainingMode");
    }

    /// <summary>
    /// Checks every half second. When no training plate is pending it spawns one, or six 0.15 s
    /// apart when the tutorial enables more plates, and it marks plates as present. Once the
    /// free-cell count equals the tutorial's plate limit the flag clears and the next pass spawns
    /// again.
    /// </summary>
    private IEnumerator TrainingMode()
    {
        while (true)
        {
            if (!plateAvailableForTraining)
            {
                plateAvailableForTraining = true;
                PlateGenForTraining();
                if (TrainingTextScript.ptr.threePlatesEnable)
                {
                    yield return new WaitForSeconds(0.15f);
                    PlateGenForTraining();
                    yield return new WaitForSeconds(0.15f);
                    PlateGenForTraining();
                    yield return new WaitForSeconds(0.15f);
                    PlateGenForTraining();
                    yield return new WaitForSeconds(0.15f);
                    PlateGenForTraining();
                    yield return new WaitForSeconds(0.15f);
                    PlateGenForTraining();
                }
            }
            if (list.Count == TrainingTextScript.ptr.plateLimit && plateAvailableForTraining)
            {                
                plateAvailableForTraining = false;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
}
