/*
 * Shows an animated skull either above the health bar (expand sequence) or above the player (die
 * sequence), setting Animator bools from timed coroutines. Awake publishes the instance through
 * the static field so other code can reach it. Start records the health-bar spot and then hides
 * the object, and OnEnable clears all three bools each time it is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SkullScript : MonoBehaviour
{
  public static SkullScript ptr;
  private Animator skullCntrl;
  public Transform skull;
  private Vector3 skullExpandLoc;
  public float skullDiePlayerOffset;
  public float skullExpandHealthBarOffset;
	public bool isThrobbing;
  void Awake()
  {
    SkullScript.ptr = this;
  }
  void Start()
  {
    Vector3 healthBarPosition = HealthMainContainerScript.ptr.gameObject.transform.GetChild(0).transform.position;
    this.skullExpandLoc = new Vector3(healthBarPosition.x, healthBarPosition.y + this.skullExpandHealthBarOffset, healthBarPosition.z);
    // Callers must reactivate the object before either Main method, because skullCntrl is assigned
    // in OnEnable and coroutines cannot start on an inactive object.
    this.gameObject.SetActive(false);
  }
  void OnEnable()
  {
    this.skull = this.gameObject.transform.GetChild(0);
    this.skullCntrl = this.skull.gameObject.GetComponent<Animator>();
    this.skullCntrl.SetBool("SkullRise", false);
    this.skullCntrl.SetBool("SkullExpand", false);
    this.skullCntrl.SetBool("SkullAppear", false);
  }
  public void SkullExpandMain()
  {
    this.gameObject.transform.position = this.skullExpandLoc;
    this.skullCntrl.SetBool("SkullAppear", true);
    this.StartCoroutine("SkullExpandSeq");
  }
  IEnumerator SkullExpandSeq()
  {
    // Gives the appear animation one second before the expand state is requested.
    yield return new WaitForSeconds(1f);
    this.skullCntrl.SetBool("SkullExpand", true);
  }
  public void SkullDieMain()
  {
    Vector3 localPosition = CubeRoll.ptr.gameObject.transform.localPosition;
    this.gameObject.transform.position = new Vector3(localPosition.x, localPosition.y + this.skullDiePlayerOffset, localPosition.z);
    this.skullCntrl.SetBool("SkullAppear", true);
    this.StartCoroutine("SkullDieSeq");
  }
  IEnumerator SkullDieSeq()
  {
    yield return new WaitForSeconds(0.1f);
    this.skullCntrl.SetBool("SkullRise", true);
    yield return new WaitForSeconds(3f);
    // Hides the skull three seconds after it rises.
    this.gameObject.SetActive(false);
  }
}
