/*
 * Each frame, colours this object's material by CubeRoll.ptr.playerHealth: green at 60 or more,
 * yellow from 30 to 59, red below 30.
 */
using UnityEngine;

public class AlarmLightScript : MonoBehaviour
{
    public static AlarmLightScript ptr;
    private Renderer rend;
    private Color col;
    public AudioClip beepboop;

    private Color greenCol = new Color(0f, 1f, 0f, 0f);
    private Color yellowCol = new Color(1f, 1f, 0f, 0f);
    private Color redCol = new Color(1f, 0f, 0f, 0f);

    private Renderer tempRend;
    /// <summary>
    /// Health seen on the last frame; health going from 70 to 60 beeps once, and staying at 60 does
    /// not. It starts at 0, so health of 60 on the first frame also beeps.
    /// </summary>
    private int prevHealth;

    private void Awake()
    {
        ptr = this;
    }
    void OnEnable()
    {
        // The renderer is cached when the object is enabled, so Update needs no lookup.
        rend = gameObject.GetComponent<Renderer>();
        col = rend.material.color;
        tempRend = rend;
    }
    
    // Update is called once per frame
    void Update()
    {
        // The beep plays once as health comes to 60.
        if (CubeRoll.ptr.playerHealth == 60 && prevHealth != 60 && GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(beepboop, Camera.main.transform.position, 3f);
        }
        prevHealth = CubeRoll.ptr.playerHealth;
        if (CubeRoll.ptr.playerHealth >= 60)
        {
            tempRend.material.color = greenCol;
            rend = tempRend;
        }
        else if (CubeRoll.ptr.playerHealth < 60 && CubeRoll.ptr.playerHealth >= 30)
        {
            tempRend.material.color = yellowCol;
            rend = tempRend;
        }
        else if (CubeRoll.ptr.playerHealth < 30)
        {
            tempRend.material.color = redCol;
            rend = tempRend;
        }
    }
}
