// Stands in for the Unity engine's UI and scene management: only the members that src/ and
// example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the scene builders by build index, registered by the start
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        // destroys the current scene's objects and builds the scene of that index
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
