/*
 * Spawns one randomly chosen colored plate at startup. Awake fills two parallel lists, prefabs and
 * their color names in matching order, and Start shuffles them together. It then instantiates the
 * first prefab at (2, 2, 2) under this object, tags it with its paired color and starts its
 * appearing animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatesCreator : MonoBehaviour
{
    public GameObject prefab;
    public GameObject bluePrefab;
    public GameObject orangePrefab;
    public GameObject greenPrefab;
    public GameObject yellowPrefab;
    public GameObject purplePrefab;

    public AudioClip emergeClip;

    Animator anim;
    Renderer rend;

    List<GameObject> list = new List<GameObject>();
    List<string> strLst = new List<string>();

    void reshuffleList(List<GameObject> objects, List<string> strObjects)
    {
        for (int i = 0; i < objects.Count; i++)
        {
            // Fisher-Yates shuffle: Random.Range with int arguments excludes the upper bound, so
            // index runs from i to Count-1, and swapping both lists at the same positions keeps
            // each prefab paired with its color name.
            int index = Random.Range(i, objects.Count);
            GameObject tmp = objects[i];
            objects[i] = objects[index];
            objects[index] = tmp;

            string strTmp = strObjects[i];
            strObjects[i] = strObjects[index];
            strObjects[index] = strTmp;
        }
    }

    void Awake()
    {
        list.Add(prefab);
        list.Add(bluePrefab);
        list.Add(orangePrefab);
        list.Add(greenPrefab);
        list.Add(yellowPrefab);
        list.Add(purplePrefab);

        strLst.Add("red");
        strLst.Add("blue");
        strLst.Add("orange");
        strLst.Add("green");
        strLst.Add("yellow");
        strLst.Add("purple");
    }

    void Start()
    {       
        reshuffleList(list, strLst);

        Vector3 pos = new Vector3(2f, 2f, 2f);
        GameObject instance = Instantiate(list[0], pos, Quaternion.identity);

        if (GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(emergeClip, Camera.main.transform.position, 1f);
        }

        instance.transform.parent = transform;
        // The plate's tag is compared in PlateCollisionCheck and, under theme 0, becomes the
        // debris color in PlateExploder.
        instance.tag = strLst[0];

        anim = instance.GetComponent<Animator>();
        anim.SetBool("IsAppearing", true);
    }

}
