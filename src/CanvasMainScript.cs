/*
 * EnableAllButtons switches the ButtonsGlobalScript object back on through that script's static
 * ptr.
 */
using UnityEngine;

public class CanvasMainScript : MonoBehaviour
{
    public static CanvasMainScript ptr;
    void Awake()
    {
        ptr = this;
    }
    public void EnableAllButtons()
    {
        ButtonsGlobalScript.ptr.gameObject.SetActive(true);
    }
}
