/*
 * Clears the SkullAppear animator flag whenever the attached state is entered.
 */
using UnityEngine;

public class SkullTransition1 : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool("SkullAppear", false);

	}

}
