using UnityEngine;

public class ThemeCamScript : MonoBehaviour {

    //This script basically controls the visibility of the Theme Camera - this camera is the one that displays the themes cubes on the left in the main menu, along with the selection slider/carousel.

    public static ThemeCamScript ptr;

    void Awake()
    {
        ptr = this;
    }

    // Use this for initialization
    void Start ()
    {
        gameObject.SetActive(false);


    }
	
	public void DisableThemeCam()
    {
        gameObject.SetActive(false);
    }

    public void EnableThemeCam()
    {
        gameObject.SetActive(true);
    }
	
}
