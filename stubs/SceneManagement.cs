// The stand-in's part for Unity's SceneManagement and TextMeshPro.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static event Action<Scene> sceneLoaded;
        static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Loads at once here; Unity loads the scene next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.scene.Clear(); active.buildIndex = sceneBuildIndex; sceneLoaded?.Invoke(active); }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component { public string text; }
}
