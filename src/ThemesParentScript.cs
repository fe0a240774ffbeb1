using System.Collections.Generic;
using UnityEngine;

public class ThemesParentScript : MonoBehaviour {

    public static ThemesParentScript ptr;

    /// <summary>
    /// This is filled in the inspector. Nothing shown here reads it.
    /// </summary>
    public List<Transform> themesList = new List<Transform>();

    void Awake()
    {
        ptr = this;
    }
}
