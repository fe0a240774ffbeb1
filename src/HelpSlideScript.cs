using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Drags a strip of help pages with touch, the mouse or the arrow keys, then snaps it to the
/// nearest gridPoints entry and reports that index to DotMoveScript. While dragging, x is the x at
/// press plus the drag distance, stopping at leftWall on the right and at rightWall in magnitude on
/// the left. SnapToNearest runs at startup, on release and whenever the strip passes leftWall.
/// </summary>
public class HelpSlideScript : MonoBehaviour {
	public static HelpSlideScript ptr;
	Transform parent;
	public float leftWall;
	public float rightWall;
	public float stepInc;
	public int itemsCountIndex;
	public float[] gridPoints;
	Vector3 startPos;
	Vector3 direction;
	Vector3 mousePosition;
	RectTransform button;
	Vector2 targetButtonScale;
	Vector2 originalButtonScale;
	GameObject shield;
	bool enableMovement;
	bool snapped;
	bool currButtonEnlarged;
	public float snapSpeed;
	float magnitude;
	float slideCurrentXVal;
	Vector2 touchStartPos;
	Vector2 touchDirection;
	Vector2 buttonDims;
	bool touchEnableMovement;


	// Use this for initialization
	void Awake () {
		ptr = this;
	}

	void Start () {
		parent = transform.parent;
		Initialize();
	}

	/// <summary>
	/// Returns {target x, index} for the first grid point within 200 of |x|, negated so it can be
	/// used as a local x. E.g. gridPoints {0, 400, 800} with x = -450: 450 - 0 is too far, and 450
	/// - 400 = 50 passes, giving {-400, 1}. The index travels as a float and the caller casts it
	/// back.
	/// </summary>
	float[] GetNearestGridIndex()
	{
		float targetGridVal = 0f;
		int point = 0;
		point = 0;
        for (point = 0; point < gridPoints.Length; point++)
        {
	        float val = Mathf.Abs(transform.localPosition.x) - gridPoints[point];
            if (Mathf.Abs(val) < 200f)
            {
                targetGridVal = gridPoints[point];
		        targetGridVal *= -1f;
			    break;
		    } else if (Mathf.Abs(val) == 200f) {
                targetGridVal = gridPoints[point];
		        targetGridVal *= -1f;
			    break;
            }
        }
		// Released past every point, it takes the last one.
		if (point == gridPoints.Length)
		{
			point--;
			targetGridVal = gridPoints[point] * -1f;
		}
		float[] f = new float[2]{targetGridVal, point};
		return f;
	}

	IEnumerator SnapToNearest()
	{
		float[] vals = GetNearestGridIndex();
		float targetGridVal = vals[0];
		float t = vals[1];
        DotMoveScript.ptr.UpdateDotLocation((int)t);
		// MoveTowards moves at snapSpeed units per second and lands exactly on the target, so the
		// equality test ends the loop.
		while (!snapped)
		{
			transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, targetGridVal, Time.deltaTime * snapSpeed), transform.localPosition.y, transform.localPosition.z);
			if (transform.localPosition.x == targetGridVal)
			{
				snapped = true;
			}
			yield return null;
		}
		// Cleared so the next run loops again.
		snapped = false;
	}

    public void StopSnapToNearest()
    {
        StopCoroutine("SnapToNearest");
        // Also ends any mouse drag, so Update stops moving the strip while the popup opens.
        enableMovement = false;
    }

	void Initialize()
	{
		StartCoroutine("SnapToNearest");
	}

	// Update is called once per frame
	void Update () {

		// Input is handled only while the parent sits below y 1000.
		if (transform.parent.localPosition.y < 1000f)
		{
			if (Input.touchCount > 0)
			{
				Vector2 touchDelta = Input.touches[0].deltaPosition;
				Touch touch = Input.GetTouch(0);
				
					switch (touch.phase)
					{
						case TouchPhase.Began:
							touchStartPos = touch.position;
							slideCurrentXVal = transform.localPosition.x;
						break;
						case TouchPhase.Moved:
							touchDirection = (touch.position - touchStartPos);
							float[] waste = GetNearestGridIndex();
								touchEnableMovement = true;
						break;
						case TouchPhase.Ended:
							touchEnableMovement = false;
							if (transform.parent.localPosition.y < 1000f)
							{
								StartCoroutine("SnapToNearest");
							}
						break;
						default:
						break;
					}
			
				// A rightward drag moves the strip only while x is left of leftWall. Once past it,
				// the snap is stopped and restarted so two runs don't pull at once, and the strip
				// is drawn back to a grid point.
				if (touchDirection.x > 0f && touchEnableMovement || Input.GetKey("left"))
				{
					if (transform.localPosition.x < leftWall)
					{
						transform.localPosition = new Vector3(slideCurrentXVal + touchDirection.x, transform.localPosition.y, transform.localPosition.z);
					}
					if (transform.localPosition.x > leftWall)
					{
						StopCoroutine("SnapToNearest");
						StartCoroutine("SnapToNearest");
					}
				}
				else if (touchDirection.x < 0f && touchEnableMovement || Input.GetKey("right"))
				{
					// A leftward drag moves the strip only while |x| is under rightWall; nothing
					// snaps back until release.
					if (Mathf.Abs(transform.localPosition.x) < rightWall)
					{
						transform.localPosition = new Vector3(slideCurrentXVal + touchDirection.x, transform.localPosition.y, transform.localPosition.z);
					}
				}    
			}

			if (Input.GetMouseButtonDown(0))
			{
				startPos = Input.mousePosition;
				enableMovement = true;
				slideCurrentXVal = transform.localPosition.x;
			}

			if (Input.GetMouseButtonUp(0))
			{
                enableMovement = false;
                if (transform.parent.localPosition.y < 1000f)
                {
				    StartCoroutine("SnapToNearest");
                }
			}

			// Computed every frame, but used only while a press has set enableMovement.
			direction = Input.mousePosition - startPos;

			if (enableMovement && startPos != Input.mousePosition)
			{
				float[] waste = GetNearestGridIndex();
			}

			if (direction.x > 0f && enableMovement)
			{
				if (transform.localPosition.x < leftWall)
				{
					transform.localPosition = new Vector3(slideCurrentXVal + (direction.x * 1f), transform.localPosition.y, transform.localPosition.z);
				}
				if (transform.localPosition.x > leftWall)
				{
					StopCoroutine("SnapToNearest");
					StartCoroutine("SnapToNearest");
				}
				
			}
			else if (direction.x < 0f && enableMovement)
			{
				if (Mathf.Abs(transform.localPosition.x) < rightWall)
				{
					transform.localPosition = new Vector3(slideCurrentXVal + (direction.x * 1f), transform.localPosition.y, transform.localPosition.z);
				}
			}
		}
	}
}
