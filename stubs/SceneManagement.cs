// Stand-in for Unity's UnityEngine.SceneManagement, not the engine itself: scenes are not
// written, so loading one records its name and unloads the current objects for the host.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            activeScene.name = sceneName;
        }
    }
}
