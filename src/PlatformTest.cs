/*
 * Makes sure this object's renderer is shown and logs its realtime lightmap index at startup.
 */
using UnityEngine;

public class PlatformTest : MonoBehaviour
{
    private Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        print("Platform lightMapIndex: " + rend.realtimeLightmapIndex);
    }
}
