/*
 * Runs the tutorial: a staged hint message whose text and backing quad fade in, hold and fade out,
 * driven by a polling loop over training counters kept by CubeRoll and PlatesProcessor.
 * StartTrainingProcessor zeroes those counters and starts the loop; each threshold reached stops
 * the current fades and shows the next message. Fades and the loop are started by string name,
 * which is what lets the string-based StopCoroutine calls here halt them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrainingTextScript : MonoBehaviour {

	public static TrainingTextScript ptr;
	public Text trainingTxt;
	float zeroAlpha = 0f;
	float alpha;
	float orgAlpha = 1.0f;
	float quadAlpha;
	Color baseColor;
	Color quadBaseColor;
	Color baseBaseColor;
	Color baseQuadBaseColor;
	Transform quad;
	Renderer quadRend;
	bool doneMoveTrg;
	public bool doneCubeTrg;
	public bool doneComboTrg;
	bool stopLoop;
	public int plateLimit;
	public bool threePlatesEnable;
	public AudioClip clip;

	void Awake()
	{
		ptr = this;
	}
	void Start()
	{
		trainingTxt = GetComponent<Text>();
		quad = transform.GetChild(0);
		quadRend = quad.gameObject.GetComponent<Renderer>();
		baseBaseColor = trainingTxt.color;
		baseQuadBaseColor = quadRend.material.color;
		// Board cell count, e.g. a platform size of 4 gives 16.
		plateLimit = GameController.gameCntrlScr.platformSize * GameController.gameCntrlScr.platformSize;
		ResetColors();

	}

	void ResetColors()
	{
		baseColor = baseBaseColor;
		baseColor.a = zeroAlpha;
		trainingTxt.color = baseColor;
		quadBaseColor = baseQuadBaseColor;
		quadBaseColor.a = zeroAlpha;
		quadRend.material.color = quadBaseColor;

	}


		public void KillAllCoroutines()
		{
		stopLoop = true;
		StopCoroutine ("FadeInText");
		StopCoroutine ("FadeInQuad");
		ResetColors ();
		}

		public void StartTrainingProcessor()
		{
			doneMoveTrg = false;
			doneComboTrg = false;
			doneCubeTrg = false;
			CubeRoll.ptr.trainingMoveCount = 0;
			PlatesProcessor.platesProcScr.trainingCubeCount = 0;
			StartCoroutine ("TrainingProcessor");
		}

		public void StopTrainingProcessor()
		{
			StopCoroutine ("TrainingProcessor");
			threePlatesEnable = false;
		}

		/// <summary>
		/// Restarting resets both alphas to zero, so a new message always fades in from transparent
		/// even if the previous one was half visible.
		/// </summary>
		public void SetTextAndAppear(int situation, int duration)
		{

			StopCoroutine("FadeInText");
			StopCoroutine("FadeInQuad");
			stopLoop = false;

			alpha = 0;
			quadAlpha = 0;

			switch (situation)
			{
			case 0:
				trainingTxt.text = "SLIDE FINGER IN THE FOUR DIRECTIONS TO ROLL THE CUBE. TAP ONCE TO SPIN.";
				break;
			case 1:
				trainingTxt.text = "GREAT! NOW CAPTURE 6 JUICY CUBES BY MATCHING THE COLOR OF THE CUBE FACE.";
				break;
			case 2:
				trainingTxt.text = "EXCELLENT! NOW TRY TO CATCH 3 CUBES VERY QUICKLY TO GET A 3X COMBO REWARD.";
				// Stage 2 turns on threePlatesEnable; StopTrainingProcessor is the only shown
				// place that clears it.
				threePlatesEnable = true;
				break;
			case 3:
				trainingTxt.text = "WOW! THAT COMBO WAS AMAZING! YOU'RE READY TO ROLL! PRESS HOME TO EXIT.";
				break;
			}
			if (GameController.gameCntrlScr.disableAudio == false)
			{
				AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position, 0.5f);
			}
			StartCoroutine ("FadeInText", duration);
			StartCoroutine ("FadeInQuad", duration);
		}

		IEnumerator TrainingProcessor()
		{
			while (true)
			{

			// Each stage fires once per run because its done flag blocks repeats, e.g. 20 moves
			// triggers message 1 and 6 captured cubes message 2.
			if (CubeRoll.ptr.trainingMoveCount >= 20 && doneMoveTrg == false)
			{
				doneMoveTrg = true;
				KillAllCoroutines ();
				SetTextAndAppear (1, 5);
			}

				if (PlatesProcessor.platesProcScr.trainingCubeCount >= 6 && doneCubeTrg == false)
				{
					doneCubeTrg = true;
					KillAllCoroutines ();
					SetTextAndAppear (2, 5);

				}


				// doneComboTrg is public and set elsewhere; it is cleared here, so the final
				// message and achievement repeat if it is set again.
				if (doneComboTrg == true)
				{
					doneComboTrg = false;
					KillAllCoroutines ();
					SetTextAndAppear (3, 5);
					GooglePlaySetup.ptr.TrainingAchieved ();
				}

				yield return new WaitForSeconds(0.5f);
			}

		}




		IEnumerator FadeInText(int duration)
		{


			// Text rises at 0.5 alpha per second, about two seconds to full, holds for duration
			// seconds, then takes two more to vanish; the snap near each end makes the exact
			// comparisons terminate.
			while (alpha != orgAlpha)
			{

				baseColor.a = alpha;
				trainingTxt.color = baseColor;
				alpha = Mathf.MoveTowards (alpha, orgAlpha, (Time.deltaTime)*0.5f);
				if (alpha >= 0.999f)
				{
					alpha = 1f;
				}
				yield return null;
			}

			yield return new WaitForSeconds(duration);

			while (alpha != zeroAlpha)
			{

				baseColor.a = alpha;
				trainingTxt.color = baseColor;
				alpha = Mathf.MoveTowards (alpha, zeroAlpha, (Time.deltaTime)*0.5f);
				if (alpha <= 0.001f)
				{
					alpha = 0f;
				}
				yield return null;
			}


		}

		IEnumerator FadeInQuad(int duration)
		{
			// The quad only reaches half opacity, at 0.25 per second, so it also takes two seconds
			// each way.
			while (quadAlpha != 0.5f)
			{
				quadBaseColor.a = quadAlpha;
				quadRend.material.color = quadBaseColor;
				quadAlpha = Mathf.MoveTowards (quadAlpha, 0.5f, (Time.deltaTime)*0.25f);
				if (quadAlpha >= 0.499f)
				{
					quadAlpha = 0.5f;
				}
				yield return null;
			}

			yield return new WaitForSeconds(duration);

			while (quadAlpha != zeroAlpha)
			{

				quadBaseColor.a = quadAlpha;
				quadRend.material.color = quadBaseColor;
				quadAlpha = Mathf.MoveTowards (quadAlpha, zeroAlpha, (Time.deltaTime)*0.25f);
				if (quadAlpha <= 0.001f)
				{
					quadAlpha = 0f;
				}
				yield return null;
			}


		}

}
