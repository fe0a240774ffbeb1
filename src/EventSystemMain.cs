/*
 * Exposes the instance that woke last through the static ptr field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemMain : MonoBehaviour
{
    public static EventSystemMain ptr;

    private void Awake()
    {
        ptr = this;
    }
}
