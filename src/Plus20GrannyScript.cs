/*
 * Publishes the instance through ptr and caches the first child in Awake, so that EnableChild can
 * later activate that child.
 */
using UnityEngine;

public class Plus20GrannyScript : MonoBehaviour
{
    public static Plus20GrannyScript ptr;
    private Transform child;


    // Awakes on load
    private void Awake()
    {
        ptr = this;
        child = gameObject.transform.GetChild(0);

    }


    public void EnableChild()
    {
        child.gameObject.SetActive(true);

    }


    public void ReachedTargetOverride()
    {



    }



}
