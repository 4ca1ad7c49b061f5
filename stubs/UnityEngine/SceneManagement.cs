// Stand-in for Unity's scene manager (not rebuilt here): no scene is loaded for real.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public class AsyncOperation { }

    // Records and logs the scene asked for; the host names the active scene.
    public static class SceneManager
    {
        public static string activeSceneName = "";
        public static string requestedScene { get; private set; }
        public static Scene GetActiveScene() => new Scene { name = activeSceneName };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            requestedScene = sceneName;
            Debug.Log("LoadSceneAsync " + sceneName);
            return new AsyncOperation();
        }
    }
}
