using UnityEngine;

public class idle_Behaviour : StateMachineBehaviour
{
    /// <summary>
    /// Unity calls this on each frame the animator spends in this state, so the shared combat flag
    /// is polled per frame.
    /// </summary>
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Combat_Manager.instance.inputReceived) {
            animator.SetTrigger("Attack_1");
            Combat_Manager.instance.InputManager();
            // Clearing the flag keeps later updates from setting the attack trigger again for the
            // same input.
            Combat_Manager.instance.inputReceived = false;
        }
    }
}
