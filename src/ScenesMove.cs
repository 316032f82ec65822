/*
 * Loads the scene named in SceneName whenever Move is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesMove : MonoBehaviour
{
    //ここにシーン移動先の名前を入力
    public string SceneName = "SceneName";

    public void Move()
    {
        SceneManager.LoadScene(SceneName);
    }
}
