/*
 * Shows one theme object at a time under the themes parent, restoring the saved index on start,
 * and marks unlocked themes in the shop. Start fills ThemesParentScript.ptr.themesList from the
 * parent's children, so ChangeTheme and the training swaps, which index that list by
 * currThemeIndex, rely on Start having run first. Each theme switch runs as a coroutine: fade out,
 * wait one second, swap the active objects, then fade back in. The training pair hides the current
 * theme behind the training theme and later restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ThemesProcessor : MonoBehaviour {

	public static ThemesProcessor ptr;

	//ChangeThemes
	public int currThemeIndex ;
	public int prevThemeIndex;
	public GameObject themesContainer;
	public int themesCount;

	// ThemesShop
	public List<int> themesStatusList = new List<int>();
	public bool themeWasChanged;
	Vector3 coinAwayPos = new Vector3(1000, 0, 0);

	void Awake() {
		ptr = this;
	}

	void Start () {

		// The saved index picks which child starts active; every other child is deactivated in the
		// same pass.
		currThemeIndex = ZPlayerPrefs.GetInt("CURRENT_THEME_INDEX");

		for(int i = 0; i<ThemesParentScript.ptr.transform.childCount; i++)
		{
			ThemesParentScript.ptr.themesList.Add (ThemesParentScript.ptr.transform.GetChild(i));
			if(ptr.currThemeIndex == i)
			{
				ThemesParentScript.ptr.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				ThemesParentScript.ptr.transform.GetChild(i).gameObject.SetActive(false);
			}
		}

	}

	/// <summary>
	/// Turns buy button i into a select button: sets the label to SELECT at its parent's origin and
	/// hides the button's second child, the coin icon.
	/// </summary>
	public void ChangeTextToSelect(int i)
	{
		Text buyButtonTxt = ThemesMenuSlideScript.ptr.themesBuyButtonsTxtList[i];
		buyButtonTxt.text = "SELECT";
		buyButtonTxt.rectTransform.localPosition = new Vector3(0, 0, 0);

		Transform thisCoin = ThemesMenuSlideScript.ptr.themesBuyButtonsList[i].transform.GetChild(1);
		thisCoin.gameObject.SetActive(false);
	}

	public void UpdateBuyButtons()
	{
		// first is for default theme and known to be unlocked;
		for(int i = 0; i < themesCount; i++)
		{
			if (i!=0)
			{
				// A stored status above zero counts as purchased; the key is the prefix plus the
				// decimal index, e.g. THEME_PURCHASE_STATUS_3.
				int thisStatus = ZPlayerPrefs.GetInt("THEME_PURCHASE_STATUS_"+System.Convert.ToString(i));
				themesStatusList.Add(thisStatus);
				if (thisStatus > 0)
				{
					ChangeTextToSelect(i);
				}
			}
			else
				{
				ChangeTextToSelect(i);
				themesStatusList.Add(1);
				}

		}

	}

	IEnumerator ChangeThemeSequence()
	{
		MainFadeIn.ptr.gameObject.SetActive(true);
		MainFadeIn.ptr.EnableMainFadeOut();

		// The swap happens only after the one-second fade-out, so the theme change is hidden
		// behind the fade.
		yield return new WaitForSeconds(1f);

		CubeBuyAndSelectScript.ptr.gameObject.SetActive(false);
		ChangeTheme();

		GameTextsScript.ptr.BringBackGameTexts();
		CubeBuyAndSelectScript.ptr.SendAway();
		MainFadeIn.ptr.EnableMainFadeIn();

	}

	IEnumerator ChangeThemeToTrainingSequence()
	{
		MainFadeIn.ptr.gameObject.SetActive(true);
		MainFadeIn.ptr.EnableMainFadeOut();

		yield return new WaitForSeconds(1f);

		ChangeThemeToTraining();
		HealthMainContainerScript.ptr.gameObject.SetActive(false);

		MainFadeIn.ptr.EnableMainFadeIn();
		GameController.gameCntrlScr.TrainingButton();
		TrainingTextScript.ptr.SetTextAndAppear(0, 5);
		TrainingTextScript.ptr.StartTrainingProcessor();
	}

	IEnumerator ChangeThemeToOriginalSequence()
	{
		MainFadeIn.ptr.gameObject.SetActive(true);
		MainFadeIn.ptr.EnableMainFadeOut();

		yield return new WaitForSeconds(1f);

		ChangeThemeFromTrainingToOriginal();
		HealthMainContainerScript.ptr.gameObject.SetActive(true);
		MainFadeIn.ptr.EnableMainFadeIn();

	}

	public void InitiateThemeChangeSequence()
	{
		StartCoroutine("ChangeThemeSequence");
		// Cleared as soon as the coroutine starts, not when the swap finishes.
		ptr.themeWasChanged = false;
	}

	public void InitiateTrainingThemeChangeSequence()
	{
		MainFadeIn.ptr.gameObject.SetActive (true);
		StartCoroutine("ChangeThemeToTrainingSequence");
	}

	public void InitiateThemeReturnSequence()
	{
		StartCoroutine("ChangeThemeToOriginalSequence");
	}

	public void ChangeTheme()
	{
		for(int i = 0; i<ThemesParentScript.ptr.transform.childCount; i++)
		{
			ThemesParentScript.ptr.themesList[i].gameObject.SetActive(false);
		}

		// Every theme is turned off first, so only the theme at currThemeIndex remains active.
		ThemesParentScript.ptr.themesList[currThemeIndex].gameObject.SetActive(true);

	}

	public void ChangeThemeToTraining()
	{
		ThemesParentScript.ptr.themesList[currThemeIndex].gameObject.SetActive(false);
		TrainingThemeScript.ptr.gameObject.SetActive(true);
	}

	public void ChangeThemeFromTrainingToOriginal()
	{
		ThemesParentScript.ptr.themesList[currThemeIndex].gameObject.SetActive(true);
		TrainingThemeScript.ptr.gameObject.SetActive(false);
		TrainingTextScript.ptr.StopTrainingProcessor();
	}


}
