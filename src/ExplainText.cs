/*
 * Exposes the instance that woke last through the static ptr field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplainText : MonoBehaviour {
    public static ExplainText ptr;

    void Awake()
    {
        // assign static pointer
        ptr = this;
    }

}
