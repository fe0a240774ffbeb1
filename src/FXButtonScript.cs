/*
 * Exposes the last-woken instance through the static ptr field.
 */
using UnityEngine;

public class FXButtonScript: MonoBehaviour
{
    public static FXButtonScript ptr;

    void Awake()
    {
        // assign static pointer
        ptr = this;
    }
}
