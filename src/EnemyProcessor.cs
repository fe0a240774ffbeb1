/*
 * Places pooled enemies on cells of a 7-column grid and handles the player being hit. Start caches
 * the controller, pooler and sequence references, then ResetEnemyProcessor rebuilds the per-round
 * state: the working appear-score list that IsEnemyEnable consumes, the candidate cell list, the
 * death-effect flag and the tracked enemies. EnableEnemy pulls an enemy and a flash from their
 * poolers and records the enemy in enemyList. NeutralizeEnemy later freezes every tracked enemy
 * and animates each one up and away until it is deactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyProcessor : MonoBehaviour
{
    public static EnemyProcessor ptr;

    /// <summary>
    /// Cell indices EnemyLocationSetter draws from; after ResetEnemyProcessor it holds the single
    /// index platformSize - 1.
    /// </summary>
    List<int> list = new List<int>();
    public GameObject enemyPrefab;
    GameObject[] enemies = new GameObject[] { };
    public Text score;
    /// <summary>
    /// Working copy of the appear-score sequence; entries are removed as they match, so each listed
    /// score enables once per round.
    /// </summary>
    List<string> scoreLst = new List<string>();
    public PlatesProcessor platesProc;
    public GameController gameCntrl;
    private GameController gameCntrlScr;
    private PlatesProcessor platesProcScr;
    private GameObject enemyInstance;
    private string[] scoreArr;
    private EnemyAI enemyScr;

    private List<GameObject> enemyList = new List<GameObject>();
    public AudioClip enemyAppearClip;
    public AudioClip playerDeath;
    /// <summary>
    /// Keeps repeat hits within one round from replaying the death sound and flash; only
    /// ResetEnemyProcessor clears it.
    /// </summary>
    private bool deathSoundPlayed = false;

    private GameObject flashPooler;
    private GameObject flashCubeInstance;
    private ObjectPooler flashPoolerScr;
    private ObjectPooler enemyPoolerScr;

    private bool enemiesDisabled = false;

    private Vector3 enemyReserveLoc = new Vector3(200, 200, 200);

    public bool enableEnemyRequest = false;

    public float moveTimeGap;

    private float currScore = 0;
    private float prevScore = 0;

    public AudioClip[] enemyMoveSounds;

    //for google play service integration
    private int hitCount;
      

    private void Awake()
    {
        // assign static pointer
        ptr = this;
    }

    // Use this for initialization
    public void Start()
    {
        platesProcScr = platesProc.GetComponent<PlatesProcessor>();
        gameCntrlScr = gameCntrl.GetComponent<GameController>();
        // scoreArr shares the controller's array; ResetEnemyProcessor copies it into scoreLst, so
        // removals never alter the controller's sequence.
        scoreArr = gameCntrlScr.enemyAppearScoreSequence;
        moveTimeGap = gameCntrlScr.enemyMoveTime;

        flashPooler = GameObject.FindGameObjectWithTag("FlashPooler");
        flashPoolerScr = flashPooler.GetComponent<ObjectPooler>();
        enemyPoolerScr = enemyPrefab.GetComponent<ObjectPooler>();


        // Must come after the scoreArr assignment, because the reset reads scoreArr.Length.
        ResetEnemyProcessor();

        // Loads the persisted hit count so the 20-hit threshold in HitProcessor carries across
        // sessions.
        hitCount = ZPlayerPrefs.GetInt("ENEMY_HIT_COUNT");
    }

    public void ResetEnemyProcessor()
    {
        scoreLst.Clear();
        list.Clear();
        list.Add(GameController.gameCntrlScr.platformSize - 1);
        for (int i = 0; i <= scoreArr.Length - 1; i++)
        {
            scoreLst.Add(scoreArr[i]);
        }
        deathSoundPlayed = false;
        enemyList.Clear();

        enemiesDisabled = false;
    }

    Vector3 EnemyLocationSetter()
    {
        Vector3 p = new Vector3(0, (CubeRoll.ptr.gameObject.transform.localScale.y * 0.5f), 0);


        while ((p.x != CubeRoll.ptr.gameObject.transform.position.x) && (p.z != CubeRoll.ptr.gameObject.transform.position.z))
        {
            platesProcScr.reshuffleList(list);
            if (list.Count > 0)
            {
                // The index is split into row and column of a 7-wide grid, and each becomes world
                // units at 4 per cell offset by -6; for example index 20 gives row 2, column 6, so
                // p.x = 18 and p.z = 2.
                int x = list[0];
                int z = (int)Mathf.Floor(x / 7);

                int _x = x - (z * 7);

                p.x = _x * 4 - 6;
                p.z = z * 4 - 6;

                if ((p.x != CubeRoll.ptr.gameObject.transform.position.x) && (p.z != CubeRoll.ptr.gameObject.transform.position.z))
                {
                    break;
                }
            }
        }

        return p; 
    }

    bool IsEnemyEnable()
    {
        // Compared as exact strings; Remove drops only the first occurrence, so a score listed
        // twice enables twice.
        if (scoreLst.Contains(score.text))
        {
            scoreLst.Remove(score.text);
            return true;
        }
        else
        {
            return false;
        }
    }

    public void HitProcessor(GameObject player)
    {
        // gameOver is set on every call, while the sound and flash below run only once per round.
        gameCntrlScr.gameOver = true;
        if (!deathSoundPlayed)
        {
            if (!gameCntrlScr.disableAudio)
            {
                AudioSource.PlayClipAtPoint(playerDeath, Camera.main.transform.position, 0.25f);
            }

            Vector3 flashPos = new Vector3(player.transform.position.x, 0, player.transform.position.z);

            flashCubeInstance = flashPoolerScr.GetPooledObject();
            flashCubeInstance.transform.position = flashPos;
            flashCubeInstance.SetActive(true);
        }

        deathSoundPlayed = true;

        //Google play service integration
        if (hitCount < 20)
        {
            hitCount++;
            ZPlayerPrefs.SetInt("ENEMY_HIT_COUNT", hitCount);
            if (hitCount == 20)
            {
                GooglePlaySetup.ptr.KillingSpreeAchieved();
            }
        }
    }

    public void NeutralizeEnemy()
    {
        // Each enemy is frozen at once and gets its own removal coroutine; clearing the list
        // afterwards means a later call reaches only enemies spawned since.
        foreach(GameObject obj in enemyList)
        {
            EnemyAI _enemyScr = obj.GetComponent<EnemyAI>();
            _enemyScr.freeze = true;
            StartCoroutine("NeutralizeSequence", obj);
        }
        enemyList.Clear();
    }

    private IEnumerator NeutralizeSequence(GameObject enemyObj)
    {
        yield return new WaitForSeconds(1.5f);

        float upVal = enemyObj.transform.localPosition.y;
        float val = enemyObj.transform.localScale.x;

        Vector3 rotVec1 = new Vector3(0.8f, 0.2f, 0);
        Vector3 rotVec2 = new Vector3(0, 0.6f, 0.4f);

        

        // Rises to local y 4 at 2 units per second while tumbling, then shrinks at 2 per second;
        // from y 0.5 and scale 0.5 that is 1.75 s up and 0.25 s to vanish.
        while (upVal < 4)
        {
            upVal = Mathf.MoveTowards(upVal, 4, Time.deltaTime * 2);
            enemyObj.transform.localPosition = new Vector3(enemyObj.transform.localPosition.x, upVal, enemyObj.transform.localPosition.z);

            enemyObj.transform.Rotate(rotVec1, Time.deltaTime * 15);
            enemyObj.transform.Rotate(rotVec2, Time.deltaTime * 10);
            yield return null;
        }

        while (val > 0)
        {
            val = Mathf.MoveTowards(val, 0, Time.deltaTime * 2);
            enemyObj.transform.localScale = new Vector3(val, val, val);

            enemyObj.transform.Rotate(rotVec1, Time.deltaTime * 100);
            enemyObj.transform.Rotate(rotVec2, Time.deltaTime * 100);
            yield return null;
        }

        // Ends inactive with scale 0; EnableEnemy sets scale and rotation again before any reuse.
        enemyObj.transform.localRotation = Quaternion.identity;
        enemyObj.SetActive(false);
        
    }

    public void EnableEnemy()
    {
        GooglePlaySetup.ptr.HelloDarkcubeAchieved();

        GameObject _enemyInstance = enemyPoolerScr.GetPooledObject();
        // The enemy is half the player cube's size on every axis.
        _enemyInstance.transform.localScale = new Vector3(CubeRoll.ptr.gameObject.transform.localScale.x * 0.5f, CubeRoll.ptr.gameObject.transform.localScale.y * 0.5f,
                                                           CubeRoll.ptr.gameObject.transform.localScale.z * 0.5f);
        _enemyInstance.transform.localRotation = Quaternion.identity;
        // The position is set before SetActive, so the enemy is already at its cell when it
        // becomes active.
        _enemyInstance.transform.position = EnemyLocationSetter();
        _enemyInstance.SetActive(true);
        enemyList.Add(_enemyInstance);
 
        Vector3 flashPos = new Vector3(_enemyInstance.transform.position.x, 0, _enemyInstance.transform.position.z);

        flashCubeInstance = flashPoolerScr.GetPooledObject();
        flashCubeInstance.transform.position = flashPos;
        flashCubeInstance.SetActive(true);


        if (!gameCntrlScr.disableAudio)
        {
            AudioSource.PlayClipAtPoint(enemyAppearClip, Camera.main.transform.position, 0.25f);
        }
    }
}
