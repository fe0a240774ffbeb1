/*
 * Tints the shared material of this object's renderer. Start applies mainCol, and
 * TransitionToRandomColor picks a random entry of colLst and blends toward it frame by frame in a
 * coroutine; Awake publishes the instance through ptr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlatformScript : MonoBehaviour
{
    public static PlatformScript ptr;
    public Color mainCol;
    public List<Color> colLst = new List<Color>();
    private Renderer rend;
    private Color newCol;
    private Color currCol;

    private void Awake()
    {
        ptr = this;
    }

    void Start()
    {
        rend = gameObject.GetComponent<Renderer>();
        // Writing sharedMaterial changes the color for every renderer that uses that material.
        rend.sharedMaterial.color = mainCol;
    }

    public void reshuffleList(List<Color> colors)
    {
        for (int a = 0; a < colors.Count; a++)
        {
            var temp = colors[a];
            int rnd = Random.Range(a, colors.Count);
            colors[a] = colors[rnd];
            colors[rnd] = temp;
        }
    }

    /// <summary>
    /// colLst must hold at least one color, because the first entry is read after the shuffle.
    /// </summary>
    public void TransitionToRandomColor()
    {
        reshuffleList(colLst);
        newCol = colLst[0];
        currCol = rend.sharedMaterial.color;
        StartCoroutine("LerpColors");
    }

    private IEnumerator LerpColors()
    {
        while (currCol != newCol)
        {
            // PingPong keeps the blend factor between 0 and 0.025, so each frame covers at most
            // 2.5% of the remaining gap; the loop ends once the colors compare equal.
            currCol = Color.Lerp(currCol, newCol, Mathf.PingPong(Time.time, 0.025f));
            rend.sharedMaterial.color = currCol;
            yield return null;
        }
    }
}
