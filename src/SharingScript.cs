/*
 * Builds an Android ACTION_SEND intent that carries a plain-text subject and body. It then has the
 * current Unity activity start that intent, so the user can choose an app to share through. Awake
 * stores the instance in the static ptr, which lets other scripts call shareText.
 */
using UnityEngine;

//The following script is responsible for allowing the user to share a message via other apps, such as facebook and sms.

public class SharingScript : MonoBehaviour
{

    public static SharingScript ptr;

    private string subject = "CUBEMASH";

    private string body = "Check out this awesome new game called Cubemash! Can you beat my score? https://play.google.com/store/apps/details?id=com.GarsaTra.Cubemash";

    void Awake()
    {

        ptr = this;


    }

    public void shareText()
    {

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each Java setter returns the intent itself, which is why these calls ask for an
        // AndroidJavaObject result.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // currentActivity is a static field on UnityPlayer, and startActivity is called on it to
        // launch the share chooser.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", intentObject);
    }

}
