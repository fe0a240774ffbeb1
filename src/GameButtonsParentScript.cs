/*
 * Exposes the last-woken instance through the static ptr field.
 */
using UnityEngine;

public class GameButtonsParentScript : MonoBehaviour {

    public static GameButtonsParentScript ptr;

    void Awake()
    {
        // assign static pointer
        ptr = this;
    }
}
