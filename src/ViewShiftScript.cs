/*
 * Nudges the camera in response to swipes or arrow keys while a game or training session runs,
 * keeping it aimed at lookatDummy. An input sets a step of 0.02 and a direction sign for one axis;
 * Update then eases that step down to zero and translates the camera by it each frame.
 * CameraRotProcessor and CameraRotProcessorX end a nudge early once the camera's angle passes a
 * limit, and reset the axis state once the eased step has reached zero.
 */
using UnityEngine;

public class ViewShiftScript : MonoBehaviour {

	bool touchMoved = false, hadMoved = false;
	bool liftOff = false;
	GameObject gameCntrl;
	GameController gameCntrlSrc;
	public Transform lookatDummy;

	float t = 1f;
	float tx = 1f;
	public float duration = 0.001f;
	bool restPlatform = false;
	bool restPlatformX = false;

	enum Movement
	{
		Forward,
		Back,
		Left,
		Right
	}

	Movement movement;
	float dispY = 0;
	float dispX = 0;
	bool completed = false;
	bool completedX = false;
	float multiplier = 0;
	float multiplierX = 0;

	// Use this for initialization
	void Start () {
		gameCntrl = GameObject.FindGameObjectWithTag("GameController");
		gameCntrlSrc = gameCntrl.GetComponent<GameController>();
		this.transform.LookAt(lookatDummy);
	}

	/// <summary>
	/// Left stops once the yaw is at or below 40 degrees, right once it is at or above 50; stopping
	/// zeroes the step and multiplier so no more translation happens.
	/// </summary>
	void CameraRotProcessorX(Movement m_movement)
	{
		if (m_movement == Movement.Left)
		{
			if (transform.eulerAngles.y <= 40)
			{
				restPlatformX = false;
				tx = 1;
				dispX = 0;
				completedX = false;
				multiplierX = 0;
			}
			else
			{
				dispX *= 1;
			}
		}

		if (m_movement == Movement.Right)
		{
			if (transform.eulerAngles.y >= 50)
			{
				restPlatformX = false;
				tx = 1;
				dispX = 0;
				completedX = false;
				multiplierX = 0;

			}
			else
			{
				dispX *= -1;

			}
		}

		if (Mathf.Abs(dispX) == 0 && completedX == true)
		{
			restPlatformX = false;
			tx = 1;
			dispX = 0;
			completedX = false;
			multiplierX = 0;
		}
	}

	/// <summary>
	/// Forward stops once the pitch is at or below 30 degrees, back once it is at or above 35.
	/// </summary>
	void CameraRotProcessor(Movement m_movement)
	{
		if (m_movement == Movement.Forward)
		{
			if (transform.eulerAngles.x <= 30)
			{
				restPlatform = false;
				t = 1;
				dispY = 0;
				completed = false;
				multiplier = 0;
			}
			else
			{
				dispY *= -1;
			}
		} 

		else if (m_movement == Movement.Back)
		{
			if (transform.eulerAngles.x >= 35)
			{
				restPlatform = false;
				t = 1;
				dispY = 0;
				completed = false;
				multiplier = 0;

			}
			else
			{
				dispY *= 1;

			}
		}

		// completed is set while easing runs, so this reset fires after the eased step reaches
		// zero.
		if (Mathf.Abs(dispY) == 0 && completed == true)
		{
			restPlatform = false;
			t = 1;
			dispY = 0;
			completed = false;
			multiplier = 0;
		}
	}

	// Update is called once per frame
	void Update () {

		this.transform.LookAt(lookatDummy);

		if (gameCntrlSrc.startGame == true || gameCntrlSrc.startTraining == true) // Check if game started!
		{
			if (restPlatform == true)
			{
				// t falls 0.03 per frame, so SmoothStep eases the step from 0.02 to 0 over about
				// 34 frames; once t is negative the result clamps to 0.
				t -= 0.03f;
				dispY = Mathf.SmoothStep(0, 0.02f, t);
				completed = true;
			}

			if (restPlatformX == true)
			{
				tx -= 0.03f;
				dispX = Mathf.SmoothStep(0, 0.02f, tx);
				completedX = true;
			}


			// Translate uses local space, so nudges follow the camera's own axes; the sign
			// multipliers pick the direction.
			transform.Translate(dispX*multiplierX, dispY*multiplier, 0);


			// swipe input
			if (Input.touchCount > 0)
			{
				Vector2 touchPos = Input.touches[0].deltaPosition;

				if(Input.touches[0].phase == TouchPhase.Began)
				{
					touchMoved = true;
					hadMoved = true;
				}


				if (touchMoved == true)
				{
					Vector2 posDir = Input.touches[0].deltaPosition;

					// A swipe is classed by the signs of its frame delta: up-right forward,
					// down-right right, up-left left, down-left back; a delta of exactly zero on
					// either axis matches no case.
					if(posDir.x > 0 && posDir.y > 0)
					{

						movement = Movement.Forward;

						restPlatform = true;
						multiplier = -1;
						dispY = 0.02f;
						t = 1;

					}

					if(posDir.x > 0 && posDir.y < 0)
					{
						movement = Movement.Right;

						restPlatformX = true;
						multiplierX = -1;
						dispX = 0.02f;
						tx = 1;

					}


					if(posDir.x < 0 && posDir.y > 0)
					{

						movement = Movement.Left;

						restPlatformX = true;
						multiplierX = 1;
						dispX = 0.02f;
						tx = 1;
					}

					if(posDir.x < 0 && posDir.y < 0)
					{

						movement = Movement.Back;

						restPlatform = true;
						multiplier = 1;
						dispY = 0.02f;
						t = 1;
					}

					if(Input.touches[0].phase == TouchPhase.Ended)
					{
						touchMoved = false;
						liftOff = true;
					}
				}

				if ((touchPos.x == 0 && touchPos.y == 0) && (touchMoved == false && hadMoved == false)) // for tap
				{
					hadMoved = false;
				}

				if(Input.touches[0].tapCount > 0)
				{
					if (Input.touches[0].phase == TouchPhase.Ended)
					{

						if (hadMoved == false)
						{

							liftOff = true;
						}

					}

				}

				// Whichever path ended the touch, liftOff clears hadMoved so the next touch starts
				// fresh.
				if (liftOff == true)
				{
					hadMoved = false;
					liftOff = false;
				}

			}


			// keyboard input for standalone build
			if (Input.GetKey("up"))
			{
				// Keyboard nudges are refused while GameController reports that direction blocked;
				// swipes have no such check.
				if (gameCntrlSrc.playerStopForward == false)
				{
					movement = Movement.Forward;

					restPlatform = true;
					multiplier = -1;
					dispY = 0.02f;
					t = 1;
				}

			}

			if (Input.GetKey("down"))
				{
					if (gameCntrlSrc.playerStopBackward == false)
					{
						movement = Movement.Back;

						restPlatform = true;
						multiplier = 1;
						dispY = 0.02f;
						t = 1;
					}

				}

			if (Input.GetKey("left"))
			{
				if (gameCntrlSrc.playerStopLeft == false)
				{
					movement = Movement.Left;

					restPlatformX = true;
					multiplierX = 1;
					dispX = 0.02f;
					tx = 1;
				}

			}

			if (Input.GetKey("right"))
			{
				if (gameCntrlSrc.playerStopRight == false)
				{
					movement = Movement.Right;

					restPlatformX = true;
					multiplierX = -1;
					dispX = 0.02f;
					tx = 1;
				}
			}




			// Limits are checked after input, so a fresh nudge past a limit is zeroed before the
			// next frame translates it.
			if (restPlatform == true)
			{

				CameraRotProcessor(movement);
				transform.LookAt(lookatDummy);

			}

			if (restPlatformX == true)
			{
				CameraRotProcessorX(movement);
				transform.LookAt(lookatDummy);

			}

		}



	}
}
