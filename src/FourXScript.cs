/*
 * Caches its first child in Awake, activates that child in Enable4XChild and exposes the
 * last-woken instance through ptr.
 */
using UnityEngine;

public class FourXScript : MonoBehaviour
{
    public static FourXScript ptr;
    private Transform child;
    private float originalVal;
    private float targetVal;
    private float currVal;

    void Awake()
    {
        // assign static pointer
        ptr = this;

        child = gameObject.transform.GetChild(0);
    }

    public void Enable4XChild()
    {
        child.gameObject.SetActive(true);
    }
}
