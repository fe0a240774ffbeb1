/*
 * Keeps the heart count only as the attached Text, which IncHeartCount reads, raises by one,
 * writes back and saves under "Heart Count".
 */
using UnityEngine;
using UnityEngine.UI;

public class HeartCountScript : MonoBehaviour {

    public static HeartCountScript ptr;
    public Text heartText;

	// Use this for initialization
	void Awake () {
        ptr = this;
        heartText = gameObject.GetComponent<Text>();
	}
	
	void Start () {
		
	}

    public void IncHeartCount()
    {
        // The text must parse as an integer, or Convert.ToInt32 throws; "3" becomes "4" and is
        // stored as 4f.
        int val = System.Convert.ToInt32(heartText.text);
        val += 1;
        heartText.text = System.Convert.ToString(val);
        ZPlayerPrefs.SetFloat("Heart Count", val);
        ZPlayerPrefs.Save();
    }
}
