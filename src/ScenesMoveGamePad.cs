/*
 * Loads the scene in SceneName, StageSelectMouse by default, on the frame joystick button 2 is
 * pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScenesMoveGamePad : MonoBehaviour
{
    //ここにシーン移動先の名前を入力
    public string SceneName = "StageSelectMouse";

    private void Update()
    {
        if (Input.GetKeyDown("joystick button 2"))
        {
            SceneManager.LoadScene(SceneName);
        }
    }
}
