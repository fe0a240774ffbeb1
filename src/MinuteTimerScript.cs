/*
 * Each time the object is enabled, it shows the second stored under "Current Timer Second" as
 * "00:" plus that number, unpadded, so 5 shows "00:5". It puts back "00:59" when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinuteTimerScript : MonoBehaviour {

	public static MinuteTimerScript ptr;

	Text objText;
	bool timerStarted;

	void Awake () {
		
		ptr = this;
		objText = GetComponent<Text>();
	}

	void OnEnable () {

		int testVal = ZPlayerPrefs.GetInt("Current Timer Second");
		objText.text = ("00:" + System.Convert.ToString(testVal));

		if (testVal == 0) {

			testVal = 59;

		}

		timerStarted = true;
	}

	void OnDisable () {

		timerStarted = false;
		objText.text = "00:59";
	}
}
