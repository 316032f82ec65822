/*
 * An Animator state behaviour that holds the Muteki parameter true for as long as the state it is
 * attached to is playing.
 */
using UnityEngine;

public class BonTakotsuToujou : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Muteki", true);
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Muteki", false);
    }
}
