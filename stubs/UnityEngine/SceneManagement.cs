// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load by name or build index takes
// effect at the end of the frame, through EngineHost.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(EngineHost.sceneNames, sceneName));

        public static void LoadScene(int sceneBuildIndex) => EngineHost.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() =>
            new Scene { buildIndex = EngineHost.sceneIndex, name = EngineHost.sceneNames[EngineHost.sceneIndex] };
    }
}
