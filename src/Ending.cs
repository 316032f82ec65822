/*
 * When the animator exits the state this behaviour is attached to, the Title scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene("Title");
    }
}
