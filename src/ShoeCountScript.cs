using System;
using UnityEngine;
using UnityEngine.UI;

//The following script is responsible for correctly updating the shoe count text present on screen.

public class ShoeCountScript : MonoBehaviour {

    public static ShoeCountScript ptr;
    public Text shoeText;

    void Awake()
    {
        ptr = this;

        shoeText = gameObject.GetComponent<Text>();
    }

	/// <summary>
	/// The text must hold an integer. It is incremented, redisplayed and saved as a float under
	/// "Shoe Count".
	/// </summary>
	public void IncShoeCount()
    {

        

        int shoeCount = Convert.ToInt32(shoeText.text);
        shoeCount += 1;
        shoeText.text = Convert.ToString(shoeCount);

        ZPlayerPrefs.SetFloat("Shoe Count", shoeCount);
        ZPlayerPrefs.Save();



    }
}
