/*
 * On entering its animator state, clears isActing on the object's BrickPersonControl so
 * CourseRoute moves on; the lookup is cached once found.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class OnReturnToMovement : StateMachineBehaviour
{
	private BrickPersonControl brickPerson;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if(brickPerson == null) {
			brickPerson = animator.GetComponent<BrickPersonControl>();
		}
		if(brickPerson != null) {
			brickPerson.isActing = false;
		}
	}
}
