// Stand-in for the Unity engine: scene loading from builders the host registers, and the UI slider.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();

        // Ends the scene's objects and builds the named one; an unknown name throws.
        public static void LoadScene(string sceneName)
        {
            Action build = builders[sceneName];
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.End();
            }
            Engine.Reset();
            build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
