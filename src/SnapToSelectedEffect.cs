using UnityEngine;

//The snap to selected effect, which basically outlines the selected menu cube visually, is also responsible for animating the selected-menu-outline.

public class SnapToSelectedEffect : MonoBehaviour {

    public static SnapToSelectedEffect ptr;

    public Animator snapToSelectAnim;

    void Awake()
    {

        ptr = this;
    }

    void Start()
    {
        snapToSelectAnim = GetComponent<Animator>();

    }

    /// <summary>
    /// Sets the animator flag "AnimateSnapEffect". ResetSnapBehaviour clears it, so the two calls
    /// must pair up.
    /// </summary>
    public void AnimateSnapEffect()
    {

        snapToSelectAnim.SetBool("AnimateSnapEffect", true);
    }

    public void ResetSnapBehaviour()
    {
        snapToSelectAnim.SetBool("AnimateSnapEffect", false);
    }
}
