/*
 * Runs the themes carousel. Children 0 to itemsCountIndex-1 are the theme cubes, and the next
 * itemsCountIndex children are their buy buttons. The row slides horizontally under a mouse drag
 * or a touch drag; the left and right keys also move it, but only while a touch is held. On
 * release, SnapToNearestThemObject eases the row to the nearest grid stop, enlarges the focused
 * cube, grows its buy button and sets the theme name text. A drag longer than 60 units retracts
 * the focused cube and hides its button. Update does nothing while the parent's local y is -490 or
 * lower.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//This script is responsible for allowing the carousel menu in the main menu, to work properly. It allows you to slide it left and right, the way you'd want it to.

public class ThemesMenuSlideScript : MonoBehaviour {

    public static ThemesMenuSlideScript ptr;

    Transform parent;

    Vector3 startPos;

    Vector3 direction;

    Vector3 mousePosition;

    RectTransform button;

    /// <summary>
    /// Snap stops in local x, used negated. GetNearestGridIndex also returns the position in this
    /// array, which is the child index of the focused cube.
    /// </summary>
    float[] gridPoints = { 0, 120, 240, 360, 480, 600, 720, 840, 960, 1000 };

    Vector2 targetButtonScale;
    Vector2 originalButtonScale;
    bool enableMovement;

    /// <summary>
    /// Dragging right moves the row only while its x is below leftWall; once it passes, the row is
    /// sent back to the nearest stop.
    /// </summary>
    public float leftWall;
    /// <summary>
    /// Dragging left moves the row only while its absolute x is below rightWall.
    /// </summary>
    public float rightWall;

    bool snapped;
    bool currButtonEnlarged;

    public float stepInc;

    float magnitude;


    float slideCurrentXVal;
    Vector2 touchStartPos;
    Vector2 touchDirection;
    Vector2 buttonDims;

    bool touchEnableMovement;

    /// <summary>
    /// Number of theme cubes, and also the child offset from a cube to its buy button; Awake needs
    /// it already set.
    /// </summary>
    public int itemsCountIndex;


    public string readMe;
    public List<Button> themesBuyButtonsList = new List<Button>();
    public List<Text> themesBuyButtonsTxtList = new List<Text>();

    GameObject shield;

    void Awake()
    {
        ptr = this;

		//This is the part where the buy button lists are filled up for the Carousel itself.

        for (int i = 0; i < itemsCountIndex; i++)
        {

            // The buy button for cube i is child itemsCountIndex + i, and its label is that
            // button's first child. Every button starts hidden.
            themesBuyButtonsList.Add(gameObject.transform.GetChild(itemsCountIndex + i).GetComponent<Button>());
            themesBuyButtonsTxtList.Add(themesBuyButtonsList[i].transform.GetChild(0).GetComponent<Text>());

            themesBuyButtonsList[i].gameObject.SetActive(false);

        }

    }

	// Use this for initialization
	void Start ()
    {
        parent = transform.parent;
        targetButtonScale = new Vector2(100, 40);
        // A button shrinks to zero size when a drag starts and grows to 100 by 40 when its cube is
        // focused.
        originalButtonScale = new Vector2(0, 0);

        Initialize();

    }


    /// <summary>
    /// Moves the selection outline onto the current theme's cube, then snaps. The snap goes to
    /// whichever stop the row is nearest, not to the current theme.
    /// </summary>
    private void OnEnable()
    {

        //Make sure you set the currently selected theme object to the slider object that houses the carousel, AND force it to snap to it

        Transform currThemeTransform = transform.GetChild(ThemesProcessor.ptr.currThemeIndex);

        Transform selectedEffect = SnapToSelectedEffect.ptr.gameObject.transform;

        selectedEffect.transform.localPosition = currThemeTransform.transform.localPosition;

        ThemesProcessor.ptr.UpdateBuyButtons();
        StartCoroutine("SnapToNearestThemObject");

    }


   /// <summary>
   /// A snap coroutine cut off by disabling can leave snapped true after its last yield. Clearing
   /// it here lets the next snap's loop actually move the row.
   /// </summary>
   void OnDisable()
    {
       enableMovement = false;
       snapped = false;
       currButtonEnlarged = false;
    }


    /// <summary>
    /// Returns {-stop, index} for the first stop within 60 units of the row's absolute x. For
    /// example, x = -250 gives 250, which is 10 from 240, so the result is {-240, 2}. A gap of
    /// exactly 60 picks the lower stop because it is tested first. If no stop is within 60, the
    /// loop runs out and the result is {0, 10}.
    /// </summary>
    float[] GetNearestGridIndex()
    {
        float targetVal = 0.0f;
        float retIndexValue = 0.0f;
        float currIndexValue = 0.0f;
        for (currIndexValue = 0; currIndexValue < gridPoints.Length; currIndexValue++)
        {
            float diff = (Mathf.Abs(transform.localPosition.x) - (gridPoints[(int)currIndexValue]));

            if (Mathf.Abs(diff) < 60)
            {

                targetVal = gridPoints[(int)currIndexValue];
                targetVal *= -1;
                break;

            }
            else if (Mathf.Abs(diff) == 60)
            {
                targetVal = gridPoints[(int)currIndexValue];
                targetVal *= -1;
                break;
            }
        }

        retIndexValue = currIndexValue;
        float[] ret = new float[] {targetVal, retIndexValue};

        return ret;
    }


    /// <summary>
    /// Moves sizeDelta toward 100 by 40 at 900 units per second on each axis and finishes when the
    /// width reaches 100. From zero, the height arrives in about 0.04 s and the width in about 0.11
    /// s.
    /// </summary>
    IEnumerator EnableEnlargeButton(int buttonIndex)
    {
        currButtonEnlarged = false;

        RectTransform currButton = transform.GetChild(buttonIndex).GetComponent<RectTransform>();

        currButton.gameObject.SetActive(true);

        while (!currButtonEnlarged)
        {

            Vector2 updatedScale = new Vector2(Mathf.MoveTowards(currButton.rect.width, targetButtonScale.x, Time.deltaTime * 900), Mathf.MoveTowards(currButton.rect.height, targetButtonScale.y, Time.deltaTime * 900));
            Vector2 buttonPosition = new Vector2(currButton.rect.x, currButton.rect.y);
            currButton.GetComponent<RectTransform>().sizeDelta = updatedScale;

            if (currButton.GetComponent<RectTransform>().rect.width == targetButtonScale.x)
            {
                currButtonEnlarged = true;

            }

            yield return null;

        }
        
    }


    /// <summary>
    /// The target stop is chosen once at the start. The row then moves toward it at 400 units per
    /// second, so going from -250 to -240 takes about 0.025 s.
    /// </summary>
    IEnumerator SnapToNearestThemObject()
    {
        float[] values = GetNearestGridIndex();

        float targetGridValue = values[0];
        float indexValue = values[1];

        while (!snapped)
        {

            transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, targetGridValue, Time.deltaTime * 400), transform.localPosition.y, transform.localPosition.z);
            if (transform.localPosition.x == targetGridValue)
            {
                snapped = true;
            }
            yield return null;

        }

        // Reset right after the loop so the next snap runs its loop again.
        snapped = false;

        Transform currCube = transform.GetChild((int)indexValue);

        SelectableCubeRotation cubeScr = currCube.gameObject.GetComponent<SelectableCubeRotation>();

        if (cubeScr.enlarged == false)
        {
            cubeScr.EnableFocusAnimMain();
        }
        

        Transform currButton = transform.GetChild((int)indexValue + itemsCountIndex);

        currButton.gameObject.SetActive(true);

        //Play enlarging effect
        if (indexValue + 1 <= ThemesProcessor.ptr.themesCount)
        {
            // Only slots below themesCount get the grow animation; the button was already
            // activated just above either way.
            StartCoroutine("EnableEnlargeButton", (int)indexValue + itemsCountIndex);
        }

        // The stop divided by 120 gives the slot, so -240 becomes 2. Slots 0 to 4 set the name,
        // and higher slots leave the text as it was.
        int normalizedIndex = Mathf.Abs(Convert.ToInt32(Mathf.Abs(targetGridValue / 120)));

        Transform explainTxt = ExplainTextThemes.ptr.gameObject.transform.GetChild(0);

        Text actualText = explainTxt.gameObject.GetComponent<Text>();

        switch (normalizedIndex)
        {

            case 0:
                actualText.text = "CLASSIC";
                break;

            case 1:
                actualText.text = "GRAPEVINE";
                break;

            case 2:
                actualText.text = "PAC-CUBE";
                break;

            case 3:
                actualText.text = "COMING SOON!";
                break;

            case 4:
                actualText.text = "COMING SOON!";
                break;
        }
        
    }


    //Initialize during start

    void Initialize()
    {




        StartCoroutine("SnapToNearestThemObject");



    }


    // Update is called once per frame
    void Update () {

        // All carousel input is skipped while the parent's local y is -490 or lower.
        if (parent.transform.localPosition.y > -490)
        {

      //Handles scrolling with touch
       
            if (Input.touchCount > 0)
            {

                Vector2 touchDirection1 = Input.touches[0].deltaPosition;

                Touch currTouch = Input.GetTouch(0);


                switch (currTouch.phase)
                {

                    // A drag moves the row by half the finger's travel from where it began.
                    case TouchPhase.Began:
                        // Both the start point and the row's x are captured, so each later move is
                        // measured from the same origin rather than added up frame by frame.
                        touchStartPos = currTouch.position;
                        slideCurrentXVal = transform.localPosition.x;
                        break;

                    case TouchPhase.Moved:

                        touchDirection = (currTouch.position - touchStartPos) * 0.5f;

                        // Past 60 units the drag counts as a slide: the focused cube retracts, its
                        // button shrinks and hides, and touch movement is enabled. This repeats on
                        // every moved frame of a long drag.
                        if (Mathf.Abs(touchDirection.magnitude) > 60)
                        {
                            float[] values = GetNearestGridIndex();

                            Transform currCube = transform.GetChild((int)values[1]);

                            SelectableCubeRotation cubeScr = currCube.gameObject.GetComponent<SelectableCubeRotation>();

                            if (cubeScr.enlarged == true)
                            {
                                cubeScr.EnableRetract();
                            }
                            

                            RectTransform currButton = transform.GetChild((int)values[1] + itemsCountIndex).GetComponent<RectTransform>();

                            currButton.sizeDelta = originalButtonScale;

                            currButton.gameObject.SetActive(false);

                            touchEnableMovement = true;

                        }

                        break;

                    case TouchPhase.Ended:

                        // Snapping on release also needs the row's world y to be above -490.
                        touchEnableMovement = false;

                        if (transform.position.y > -490)
                        {
                            StartCoroutine("SnapToNearestThemObject");
                        }

                        break;



                }

                // A finger 150 units right of its start gives x = 75 and puts the row at its start
                // x + 75. The left key is tested here too, so it only counts while a touch is
                // present.
                if ((touchDirection.x > 60 && touchEnableMovement) || Input.GetKey("left"))
                {

                    if (transform.localPosition.x < leftWall)
                    {
                        transform.localPosition = new Vector3(slideCurrentXVal + touchDirection.x, transform.localPosition.y, transform.localPosition.z);
                    }
                    // Any running snap is stopped before a fresh one starts, so only one coroutine
                    // moves the row.
                    if (transform.localPosition.x > leftWall)
                    {
                        StopCoroutine("SnapToNearestThemObject");
                        StartCoroutine("SnapToNearestThemObject");
                    }


                }
                else if ((touchDirection.x < -60 && touchEnableMovement) || Input.GetKey("right"))
                {

                    // The leftward bound uses the absolute x against rightWall and has no
                    // snap-back on this side.
                    if (Mathf.Abs(transform.localPosition.x) < rightWall)
                    {
                        transform.localPosition = new Vector3(slideCurrentXVal + touchDirection.x, transform.localPosition.y, transform.localPosition.z);
                    }


                }

            }



      //(Supplementing) Handling scrolling with mouse

            if (Input.GetMouseButtonDown(0))
            {
                // Mouse drags use the same origin scheme as touch: the press point and the row's x
                // at that moment.
                startPos = Input.mousePosition;
                enableMovement = true;
                slideCurrentXVal = transform.localPosition.x;

            }


            if (Input.GetMouseButtonUp(0))
            {

                enableMovement = false;

                // Snaps on release only while the row's world y is above -494.
                if (transform.position.y > -494)
                {
                    StartCoroutine("SnapToNearestThemObject");
                }

            }

            // Computed every frame, even without a press, but it only acts while enableMovement is
            // set.
            direction = Input.mousePosition - startPos;


            //Reset button scaling behaviour

            if (enableMovement && (startPos != Input.mousePosition) && (Mathf.Abs(direction.magnitude) > 60))
            {
                // Same slide start as the touch path. Because startPos is kept, this repeats every
                // frame of a long drag.
                float[] values = GetNearestGridIndex();

                Transform currCube = transform.GetChild((int)values[1]);

                SelectableCubeRotation cubeScr = currCube.gameObject.GetComponent<SelectableCubeRotation>();

                if (cubeScr.enlarged == true)
                {
                    cubeScr.EnableRetract();
                }


                RectTransform currButton = transform.GetChild((int)values[1] + itemsCountIndex).GetComponent<RectTransform>();

                currButton.sizeDelta = originalButtonScale;
                currButton.gameObject.SetActive(false);
            }



            if (direction.x > 60 && enableMovement)
            {

                if (transform.localPosition.x < leftWall)
                {
                    // Mouse travel is halved, so a 200-unit drag to the right puts the row at its
                    // start x + 100.
                    transform.localPosition = new Vector3(slideCurrentXVal + direction.x * 0.5f, transform.localPosition.y, transform.localPosition.z);
                }
                if (transform.localPosition.x > leftWall)
                {
                    StopCoroutine("SnapToNearestThemObject");
                    StartCoroutine("SnapToNearestThemObject");
                }
                

            }
            else if (direction.x < -60 && enableMovement)
            {

                // Same rightWall bound as the touch path.
                if (Mathf.Abs(transform.localPosition.x) < rightWall)
                {
                    transform.localPosition = new Vector3(slideCurrentXVal + direction.x * 0.5f, transform.localPosition.y, transform.localPosition.z);
                }


            }

        }

 




    }
}
