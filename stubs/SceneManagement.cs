// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). LoadScene takes effect at the end
// of the frame: the old scene's objects are destroyed, the host's builder for the new name (if any)
// builds it, then sceneLoaded fires.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.pendingScene = sceneName;

        internal static void Loaded(string sceneName) => sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        internal static void Clear() => sceneLoaded = null;
    }
}
