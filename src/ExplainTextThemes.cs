/*
 * Exposes the last-woken instance through the static ptr field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplainTextThemes : MonoBehaviour
{
    public static ExplainTextThemes ptr;

    void Awake()
    {
        // assign static pointer
        ptr = this;
    }

}
