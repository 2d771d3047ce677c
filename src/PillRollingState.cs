/*
 * On leaving an animator state, finds and caches the Pill two levels above the animator and has it
 * recheck whether to flip upside down.
 */
using UnityEngine;

public class PillRollingState : StateMachineBehaviour
{


	private Pill pill;

	override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
	{
	}
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (!pill)
		{
			pill = animator.transform.parent.parent.GetComponent<Pill>();
		}

		pill.UpdateIsUpsideDownState();

	}



}
