// Stand-in for Unity's SceneManager and AsyncOperation, written from the game's calls.

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string scene;

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads happen at the end of the frame; the scenes are the ones the host registered.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.Known(sceneName))
            {
                Engine.pendingScene = sceneName;
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.Known(sceneName))
            {
                return null;
            }
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
