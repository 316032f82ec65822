using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This action uses to load a level scene
/// </summary>
[AddComponentMenu("Playground/Actions/Load Level")]
public class LoadLevelAction : Action {
    public string levelName = "0";

	public const string SAME_SCENE = "0";

    /// <summary>
    /// Load a level scene
    /// </summary>
    /// <param name="dataObject"></param>
    /// <returns></returns>
    public override bool ExecuteAction(GameObject dataObject)
    {
		// "0" reloads the active scene, so a scene actually named "0" cannot be loaded here.
		// Single mode unloads the current scenes.
		if( levelName == SAME_SCENE )
		{
			SceneManager.LoadScene( SceneManager.GetActiveScene().name, LoadSceneMode.Single );
		}
		else
		{
			SceneManager.LoadScene( levelName, LoadSceneMode.Single );
		}

        return true;
    }
}
