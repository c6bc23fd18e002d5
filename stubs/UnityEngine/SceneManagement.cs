// Stand-in for part of Unity's engine: scenes, built by the host's registered builders instead of scene files.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public class Scene
    {
        internal readonly List<GameObject> objects = new List<GameObject>();

        internal Scene(string name) { this.name = name; }

        public string name { get; private set; }
    }

    public static class SceneManager
    {
        public static int sceneCount { get { return Engine.scenes.Count; } }

        public static Scene GetSceneAt(int index) { return Engine.scenes[index]; }

        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }

        // Builds the scene at once; Awake/OnEnable of its objects run when the builder is done.
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            if (!Engine.builders.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            if (mode == LoadSceneMode.Single)
            {
                foreach (Scene s in Engine.scenes.ToArray()) Engine.DestroyScene(s);
                if (Engine.looseScene != null) Engine.DestroyScene(Engine.looseScene);
                Engine.scenes.Clear();
            }
            var scene = new Scene(name);
            Engine.scenes.Add(scene);
            Scene previous = Engine.buildingScene;
            Engine.buildingScene = scene;
            Engine.deferDepth++;
            try { build(); }
            finally
            {
                Engine.buildingScene = previous;
                Engine.EndDefer();
            }
        }

        public static bool UnloadScene(string name)
        {
            // Unity will not unload the last loaded scene, but this stub removes any scene whose
            // name matches, even the only one. Only the first scene with that name is removed.
            foreach (Scene s in Engine.scenes)
            {
                if (s.name != name) continue;
                Engine.DestroyScene(s);
                Engine.scenes.Remove(s);
                return true;
            }
            return false;
        }
    }
}
