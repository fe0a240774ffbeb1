using System.Collections.Generic;
using UnityEngine;

public class ThemesParentScript : MonoBehaviour {

    public static ThemesParentScript ptr;

    /// <summary>
    /// ThemesProcessor fills this with the children in order at Start and shows one theme from it.
    /// </summary>
    public List<Transform> themesList = new List<Transform>();

    void Awake()
    {
        ptr = this;
    }
}
