// A stand-in for the Unity engine: scene loading. Scenes are not written; the host's
// Engine.SceneBuilder makes the objects of each scene that is loaded.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset()
        {
            active = "";
            sceneLoaded = null;
        }

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Inside a frame the scene changes as the frame ends; outside one at once.</summary>
        public static void LoadScene(string name)
        {
            if (Engine.inFrame) Engine.pendingScene = name;
            else Load(name);
        }

        public static void LoadSceneAsync(string name) => LoadScene(name);

        internal static void Load(string name)
        {
            Engine.pendingScene = null;
            Engine.UnloadScene();
            active = name;
            Engine.BuildScene(() => Engine.SceneBuilder?.Invoke(name));
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
