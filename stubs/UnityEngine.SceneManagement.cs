// Stand-in for the engine's scene loading (UnityEngine.SceneManagement): scenes are not written, the host builds what a scene holds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        // Ends the scene now and makes the named one active.
        public static void LoadScene(string sceneName)
        {
            Engine.EndScene();
            active = new Scene { name = sceneName };
        }
    }
}
