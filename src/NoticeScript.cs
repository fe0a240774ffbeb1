/*
 * Spins this object about the world y axis when SetNoticeStateMain receives "levelup".
 */
using UnityEngine;
using System.Collections;

public class NoticeScript : MonoBehaviour {

	public static NoticeScript noticeScr;

	public int noticeRotVal;

	void Awake () {

		noticeScr = this;
	}

	IEnumerator SetNoticeState (float targetAngle) {

		float currAngle = transform.rotation.eulerAngles[1];
		float breakAngle = targetAngle + 30;

		// eulerAngles wraps into 0 to 360. From 90 degrees the angle climbs to 360, wraps near 0
		// and the loop stops. From below 30 degrees it never runs.
		while ((currAngle - breakAngle) > 0) {

			transform.Rotate(Vector3.up * Time.deltaTime * 100, Space.World);
			currAngle = transform.rotation.eulerAngles[1];

			print (currAngle - breakAngle);
			yield return null;

		}
	}

	public void SetNoticeStateMain (string state) {

		switch (state) {

		case "levelup" :

			StartCoroutine("SetNoticeState", 0f);
			break;

		default :
			break;
		}


	}
}
