using UnityEngine;

/// <summary>
/// Walking is off while the animator is in the state this is attached to, and back on when it
/// leaves.
/// </summary>
public class InputTeller : StateMachineBehaviour {
    public InputTeller()
    {
       
    }
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    base.OnStateEnter (animator, stateInfo, layerIndex);
    // Requires GameController.Instance to exist when the state is entered.
    GameController.Instance.isWalk = false;
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    base.OnStateExit (animator, stateInfo, layerIndex);
    GameController.Instance.isWalk = true;
	}
}
