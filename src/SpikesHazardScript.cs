using System.Collections.Generic;
using UnityEngine;

public class SpikesHazardScript : MonoBehaviour {

    public GameObject spikePooler;
    public List<GameObject> list = new List<GameObject>();
    List<GameObject> hazardList = new List<GameObject>();

    public GameObject gameProcessor;
    public GameObject platesProcessor;

    ObjectPooler spikesPoolerScr;
    GameController gameCntrlScr;
    PlatesProcessor platesProcScr;

    Vector3 locVec;

    Animator spikesAnimator;


    GameObject spike;
    SpikeHazardScript spikeScr;



    // Use this for initialization
    void Start ()
    {
        spikesPoolerScr = spikePooler.GetComponent<ObjectPooler>();
        gameCntrlScr = gameProcessor.GetComponent<GameController>();
        platesProcScr = platesProcessor.GetComponent<PlatesProcessor>();
	}

    /// <summary>
    /// Pulls a specified spike from the object pooler and activates it, and then instructs it to position itself randomly on the terrain. Is called by the game controller script.
    /// </summary>
    public void AddSpike()
    {

        spike = spikesPoolerScr.GetPooledObject();
        hazardList.Add(spike);

        spike.SetActive(true);

        spikeScr = spike.GetComponent<SpikeHazardScript>();
        spikeScr.PositionSpikeAndAnimateMain();

    }


}
