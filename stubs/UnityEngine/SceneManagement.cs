// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement). No other scene
// exists here: a load that completes is reported as the output line "scene NAME".
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }

        public static void LoadScene(string sceneName)
        {
            Engine.sceneName = sceneName;
            Engine.Print("scene " + sceneName);
        }

        // Engine advances the load a step each frame.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { sceneName = sceneName };
            Engine.loads.Add(load);
            return load;
        }
    }
}
