/*
 * Exposes the last instance to wake through static ptr, which CanvasMainScript uses to reactivate
 * its object.
 */
using UnityEngine;

public class ButtonsGlobalScript : MonoBehaviour
{
    public static ButtonsGlobalScript ptr;
    public bool enableButtons;
    void Awake()
    {
        ptr = this;
    }
}
