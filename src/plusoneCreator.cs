/*
 * Times out a spawned object: after each enable, Update lowers alpha by 0.1 per frame, and once
 * alpha falls in the range from -7 to -6, about 70 frames later, the object is deactivated and
 * moved away.
 */
using UnityEngine;

public class plusoneCreator : MonoBehaviour
{
    private GameObject instance;

    private bool objectValid;



    private float alpha = 1f;



    void OnEnable()
    {
        alpha = 1f;
        objectValid = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (alpha >= -7f && alpha <= -6f && objectValid == true)
        {
            gameObject.SetActive(false);
            transform.position = new Vector3(100f, 500f, 100f);
            objectValid = false;
        }
        else if (objectValid == true) { alpha -= 0.1f; }
    }


}
