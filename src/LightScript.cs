using System;
using UnityEngine;

public class LightScript : MonoBehaviour {
	DateTime dateTime;
	int currStartMinutes;
	int currMinutes;
	int currStartHour;
	int currHour;
	float currStartAngle;
	float currAngle;
	Transform lightTransform;
	Transform tempTransform;
	Light lightObj;

	// Use this for initialization
	void Start () {
		dateTime = DateTime.Now;
		currStartHour = dateTime.Hour;
		currStartMinutes = (currStartHour * 60) + dateTime.Minute;
		// 360/2880 maps a day's 1440 minutes to half a turn, for example 12:00 gives 720 × 0.125 =
		// 90 degrees.
		currStartAngle = currStartMinutes * (360f / 2880f);
		transform.RotateAround(transform.position, Vector3.forward, currStartAngle);
		lightObj = gameObject.GetComponent<Light>();
		Color lightColor = new Color(0.13f, 0.37f, 0.13f);
		lightObj.color = lightColor;
	}

	// Update is called once per frame
	void Update () {
		dateTime = DateTime.Now;
		currHour = dateTime.Hour;
		currMinutes = (currHour * 60) + dateTime.Minute;

		if (currHour != currStartHour || currMinutes != currStartMinutes)
		{
			currAngle = currMinutes * (360f / 2880f);
			// Rotates by the difference from the previous angle, which then becomes the new one.
			transform.RotateAround(transform.position, Vector3.forward, Mathf.Abs(currStartAngle - currAngle));
			currStartAngle = currAngle;
			currStartHour = currHour;
			currStartMinutes = currMinutes;
		}
	}
}
