using UnityEngine;

public class SkullTransition0 : StateMachineBehaviour {

        // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// On entry, SkullAppear and SkullRise are cleared so those transitions do not fire again.
		// SkullExpand is written back with its current value.
		animator.SetBool("SkullAppear", false);
		bool val = animator.GetBool ("SkullExpand");
		if (val == true)
		{
			animator.SetBool("SkullExpand", true);

		}
		else
		{
			animator.SetBool("SkullExpand", false);

		}

		animator.SetBool ("SkullRise", false);

	}

}
