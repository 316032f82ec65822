/*
 * When the animator exits the state this behaviour is attached to, the StageSelectMouse scene is
 * loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Opening : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene("StageSelectMouse");
    }
}
