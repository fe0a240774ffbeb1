/*
 * When the attached state exits, clears AnimateSnapEffect on the shared snap-to-select animator.
 */
using UnityEngine;

public class SnapEffectAnimationScript : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		SnapToSelectedEffect.ptr.snapToSelectAnim.SetBool("AnimateSnapEffect", false);
	}

}
