/*
 * Shifts the camera background and the emission colours of two materials toward a randomly chosen
 * palette entry. Start pairs each background colour with the emission colour and top-gradient
 * colour at the same index, storing the pairs in two lookup tables. It then starts one transition,
 * which shuffles the palette, takes its first entry and blends all three colours toward their
 * targets every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorManager : MonoBehaviour {
	public static ColorManager ptr;

	public Material texture;
	public Material topGradient;
	public Color[] bkgrndColors = new Color[6];
	public Color[] textureEmissions = new Color[6];
	public Color[] topGradientColors = new Color[6];
	public Hashtable colorMaps = new Hashtable();
	public Hashtable topMaps = new Hashtable();
	Color[] shuffled = new Color[6];

	void Awake(){
		ptr = this;
	}

	// Use this for initialization
	void Start () {
		int p = 0;
		foreach (Color item in bkgrndColors) {
			// If a background colour appears twice, it keeps the pair from its last index. The
			// other two arrays need at least as many entries as bkgrndColors.
			colorMaps [item] = textureEmissions [p];
			topMaps [item] = topGradientColors [p];
			p++;
		}

		// This assigns the same array, so shuffling shuffled also reorders bkgrndColors.
		shuffled = bkgrndColors;

		// Turns on the emission keyword, so the material uses the _EmissionColor values set during
		// the transition.
		texture.EnableKeyword ("_EMISSION");
		EnvironmentColorChangeMain ();
	}

	public void EnvironmentColorChangeMain () {
		StartCoroutine ("EnvironmentColorChange");
	}

	IEnumerator EnvironmentColorChange() {
		GameController.gameCntrlScr.shuffleArray (ref shuffled);
		Color targetBackground = shuffled [0];
		Color targetTexture = (Color)colorMaps [targetBackground];
		Color targetTopGrad = (Color)topMaps [targetBackground];
		Color cameraColor = Camera.main.backgroundColor;
		while (Camera.main.backgroundColor != targetBackground) {
			// PingPong with length 0.25 swings between 0 and 0.25 over time. Each frame therefore
			// moves a colour by up to a quarter of its remaining distance, and a frame where
			// PingPong reads 0 makes no progress. The loop continues until the background compares
			// equal to the target.
			Color lerpedBackground = Color.Lerp (Camera.main.backgroundColor, targetBackground, Mathf.PingPong (Time.time, 0.25f));
			Camera.main.backgroundColor = lerpedBackground;
			Color lerpedTexture = Color.Lerp (texture.GetColor ("_EmissionColor"), targetTexture, Mathf.PingPong (Time.time, 0.25f));
			texture.SetColor ("_EmissionColor", lerpedTexture);
			Color lerpedTopGrad = Color.Lerp (topGradient.GetColor ("_EmissionColor"), targetTopGrad, Mathf.PingPong (Time.time, 0.25f));
			topGradient.SetColor ("_EmissionColor", lerpedTopGrad);
			yield return null;
		}
		yield return null;
	}
}
