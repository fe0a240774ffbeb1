using UnityEngine;

/// <summary>
/// Each PauseGame call toggles pause by setting Time.timeScale to 0 or 1 and recording the state in
/// gamePaused.
/// </summary>
public class PauseProcessorScript : MonoBehaviour {

	public static PauseProcessorScript ptr;

	public bool gamePaused;

	void Awake () {

		ptr = this;
	}


	public void PauseGame () {

		if (gamePaused) {

			Time.timeScale = 1;
			gamePaused = false;

		} else {

			Time.timeScale = 0;
			gamePaused = true;
		}
	}


}
