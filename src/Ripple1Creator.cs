/*
 * KillRipple parks the parent at a fixed spot, moves this object to height 100 and deactivates the
 * parent.
 */
using UnityEngine;

public class Ripple1Creator : MonoBehaviour
{
    public static Ripple1Creator ptr;

    // Awakes on load
    private void Awake()
    {
        ptr = this;


    }



    public void KillRipple()
    {
        transform.parent.transform.position = new Vector3(-8.5f, 7f, -10.25f);

        transform.position = new Vector3(0f, 100f, 0f);

        transform.parent.gameObject.SetActive(false);

    }
}
