using UnityEngine;

public class SnapEffectAnimationScript : StateMachineBehaviour {

	void OnStateExit()
	{
		// Clears the flag on the shared animator so the snap effect replays only when the flag is
		// set again.
		SnapToSelectedEffect.ptr.snapToSelectAnim.SetBool("AnimateSnapEffect", false);
	}

}
