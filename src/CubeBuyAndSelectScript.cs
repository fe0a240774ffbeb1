/*
 * Shows or hides this menu panel by moving it between showPos and awayPos. At the same time it
 * hides or restores the title and main menu through GameController.
 */
using UnityEngine;

public class CubeBuyAndSelectScript : MonoBehaviour {
	public static CubeBuyAndSelectScript ptr;

	public Vector3 awayPos, showPos;
	public Transform[] page = new Transform[0];
	public string[] pageName = new string[0];
	public int currPageIndex;

	void Awake() {
		ptr = this;
	}

	// Use this for initialization
	void Start () {
		// The page field starts empty, so it must be given at least two entries in the inspector.
		// Both entries come from the second child's first two children.
		page [0] = this.transform.GetChild (1).GetChild(0);
		page [1] = this.transform.GetChild (1).GetChild(1);
	}

	public void RemoveTitleAndMainMenu() {
		GameController.gameCntrlScr.RemoveTitleAndMainMenu ();
	}

	public void BringBackTitleAndMainMenu() {
		GameController.gameCntrlScr.BringbackTitleAndMainMenu ();
	}

	public void BringToView() {
		GameController.gameCntrlScr.RemoveTitleAndMainMenu ();
		this.transform.localPosition = showPos;
	}

	public void SendAway() {
		GameController.gameCntrlScr.BringbackTitleAndMainMenu ();
		this.transform.localPosition = awayPos;
	}
}
