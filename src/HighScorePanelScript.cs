using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Latches a back-button press in retVal for callers to poll through BackButtonReturn;
/// LaunchLeaderboard opens the main leaderboard.
/// </summary>
public class HighScorePanelScript : MonoBehaviour {
	public static HighScorePanelScript ptr;
	public Text scoreText;
	bool retVal;

	void Awake()
	{
		ptr = this;
	}

	void OnEnable()
	{
		// Reset on each enable so an earlier press does not count again.
		retVal = false;
	}

	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}

	public void LaunchLeaderboard()
	{
		GooglePlaySetup.ptr.ShowMainLeaderboard();
	}
	public void BackButton()
	{
		retVal = true;
	}

	public bool BackButtonReturn()
	{
		return retVal;
	}
}
