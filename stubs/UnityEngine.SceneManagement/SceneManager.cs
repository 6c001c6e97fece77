// Stand-in for the Unity engine's scene manager: a load takes effect at the end of the frame, with
// the objects the host builds for that name (Host.AddScene); names match whatever their case.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Host.toLoad.Add((sceneName, mode));
        }

        public static Scene GetActiveScene() { return new Scene { name = loaded.Count > 0 ? loaded[0] : "" }; }
    }
}
