using System;
using UnityEngine;
using UnityEngine.UI;

//The following script is responsible for correctly updating the shield count text present on screen.

public class ShieldCountScript : MonoBehaviour {

    public static ShieldCountScript ptr;
    public Text shieldText;

    void Awake()
    {
        ptr = this;

        shieldText = gameObject.GetComponent<Text>();
    }

	/// <summary>
	/// The displayed text is the running count. It must parse as an integer or Convert.ToInt32
	/// throws.
	/// </summary>
	public void IncShieldCount()
    {

        int shieldCount = Convert.ToInt32(shieldText.text);
        shieldCount += 1;
        shieldText.text = Convert.ToString(shieldCount);

        // The count is stored as a float under "Shield Count", the same key the enable script
        // writes when a shield is spent.
        ZPlayerPrefs.SetFloat("Shield Count", shieldCount);
        ZPlayerPrefs.Save();

    }
}
