using UnityEngine;


//This script is attached to the facebook and twitter icon respectively. It's functions allow you to open the facebook pages via the button.

public class SocialScript : MonoBehaviour
{



    /// <summary>
    /// Opens the link in the platform's default handler, such as a browser or the installed app.
    /// </summary>
    public void OpenFacebookPage()
    {

        Application.OpenURL("https://www.facebook.com/garsatra");

    }

    public void OpenTwitterPage()
    {
        Application.OpenURL("https://twitter.com/garsatra");
    }


}
