/*
 * Each ChangeFloorColor call blends the floor's shared material toward the current colorLst entry
 * and then advances the index. The index wraps from 9 back to 1, so entry 0 is used only on the
 * first change and the list needs at least ten entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloorScript : MonoBehaviour {
	public static FloorScript ptr;
	private Color defaultColor = new Color (0.2f,0.75f,0.55f,0);
	public List<Color> colorLst;
	private Color lerpedColor;
	private Color currColor;
	private int currColorIndex;
	private Renderer rend;
	private bool colorNotMatched = true;

    void Awake()
    {
        // assign static pointer
        ptr = this;
		rend = gameObject.GetComponent<Renderer>();
		rend.sharedMaterial.color = defaultColor;
    }

    IEnumerator FloorColorUpdate()
	{
		colorNotMatched = true;
		while (colorNotMatched)
		{
			currColor = rend.sharedMaterial.color;
			// The blend factor ping-pongs between 0 and 0.1 with time, so each frame closes at
			// most a tenth of the remaining gap.
			lerpedColor = Color.Lerp(currColor, colorLst[currColorIndex], Mathf.PingPong (Time.time, 0.1f));
			rend.sharedMaterial.color = lerpedColor;
			if (currColor == colorLst[currColorIndex])
				colorNotMatched = false;
			yield return null;
		}

		if (currColorIndex == (9)) currColorIndex = 1;
		else currColorIndex++;
	}

	// Update the floor color
	public void ChangeFloorColor()
	{
		StartCoroutine("FloorColorUpdate");
	}
}
