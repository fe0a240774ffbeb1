/*
 * Pages through the gift pages held by CubeBuyAndSelectScript. Each step parks the current page at
 * pageAwayPos, moves the next one to pageHerePos and sets the title from the matching pageName
 * entry. Two flags gate the arrows and gray out their images, and these flags change only when the
 * first or last page is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftsPageNavScript : MonoBehaviour {

	public static GiftsPageNavScript ptr;

	public int buttonStatus;
	public Vector3 pageAwayPos;
	public Vector3 pageHerePos;

	public Button rightButton;
	public Button leftButton;

	public Color whiteCol;
	public Color grayCol;

	public Text pageText;

	bool rightDisabled;
	bool leftDisabled = true;

	void Awake(){
		ptr = this;
	}

	/// <summary>
	/// leftDisabled starts true, so the first enable leaves the current page alone; later enables
	/// step one page left if the left arrow is active.
	/// </summary>
	void OnEnable (){
		NavigateLeft();	
	}

	public void NavigateRight(){
		if(!rightDisabled){
			// page and pageName are indexed together by currPageIndex, so both arrays need an
			// entry for each page.
			CubeBuyAndSelectScript.ptr.page[CubeBuyAndSelectScript.ptr.currPageIndex].localPosition = pageAwayPos;
			CubeBuyAndSelectScript.ptr.currPageIndex++;
			CubeBuyAndSelectScript.ptr.page[CubeBuyAndSelectScript.ptr.currPageIndex].localPosition = pageHerePos;
			pageText.text = CubeBuyAndSelectScript.ptr.pageName[CubeBuyAndSelectScript.ptr.currPageIndex];

			// With three pages, moving to index 2 gives 2 + 1 == 3, which grays the right arrow
			// and re-enables the left one.
			if(CubeBuyAndSelectScript.ptr.currPageIndex + 1 == CubeBuyAndSelectScript.ptr.page.Length){
				Color rightCol = rightButton.GetComponent<Image>().color;
				rightCol = grayCol;
				rightButton.GetComponent<Image>().color = rightCol;
				Color leftCol = leftButton.GetComponent<Image>().color;
				leftCol = whiteCol;
				leftButton.GetComponent<Image>().color = leftCol;
				rightDisabled = true;
				leftDisabled = false;

			}
		}
	}

	public void NavigateLeft(){
		if(!leftDisabled){
			CubeBuyAndSelectScript.ptr.page[CubeBuyAndSelectScript.ptr.currPageIndex].localPosition = pageAwayPos;
			CubeBuyAndSelectScript.ptr.currPageIndex--;
			CubeBuyAndSelectScript.ptr.page[CubeBuyAndSelectScript.ptr.currPageIndex].localPosition = pageHerePos;
			pageText.text = CubeBuyAndSelectScript.ptr.pageName[CubeBuyAndSelectScript.ptr.currPageIndex];
			// True only on arriving back at index 0, the first page.
			if(CubeBuyAndSelectScript.ptr.currPageIndex + 1 == 1){
				Color rightCol = rightButton.GetComponent<Image>().color;
				rightCol = whiteCol;
				rightButton.GetComponent<Image>().color = rightCol;
				Color leftCol = leftButton.GetComponent<Image>().color;
				leftCol = grayCol;
				leftButton.GetComponent<Image>().color = leftCol;
				rightDisabled = false;
				leftDisabled = true;
			}
		}
	}

}
