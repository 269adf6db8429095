/*
 * Entering this animator state reopens combo input. While the state lasts, a buffered click fires
 * Attack_2 and clears the buffer. InputManager turns canReceiveInput back on, since the click had
 * closed it.
 */
using UnityEngine;

public class Transition_One : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Combat_Manager.instance.canReceiveInput = true;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Combat_Manager.instance.inputReceived)
        {
            animator.SetTrigger("Attack_2");
            Combat_Manager.instance.InputManager();
            Combat_Manager.instance.inputReceived = false;
        }
    }
}
