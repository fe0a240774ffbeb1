using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows topParent at the player's position; KillHeartAndBomb spawns a pooled bomb tinted "red" at
/// this object's position and hides topParent two seconds later.
/// </summary>
public class HeartRise : MonoBehaviour {

    public static HeartRise ptr;
    public GameObject topParent;
    public GameObject bombPooler;
    ObjectPooler bombPoolerScr;
    GameObject bombInstance;


    private void Awake()
    {
        ptr = this;
    }
    // Use this for initialization
    void Start () {
        bombPoolerScr = bombPooler.GetComponent<ObjectPooler>();
        // Hidden from the start, so it appears only after EnableHeartRise.
        topParent.SetActive(false);
	}

    public void EnableHeartRise()
    {
        topParent.transform.position = CubeRoll.ptr.gameObject.transform.position;
        topParent.SetActive(true);
    }

    public void KillHeartAndBomb()
    {
        // The pooler must hand back an object here; it is positioned and tinted before being
        // activated.
        bombInstance = bombPoolerScr.GetPooledObject();
        bombInstance.transform.position = gameObject.transform.position;
        bombInstance.GetComponent<PlateExplodeParticleScript>().plateColor = "red";
        bombInstance.SetActive(true);
        StartCoroutine("HeartBombSeq");
    }

    IEnumerator HeartBombSeq()
    {
        yield return new WaitForSeconds(2f);
        topParent.SetActive(false);
    }
}
