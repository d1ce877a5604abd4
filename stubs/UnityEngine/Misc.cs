// Stand-in for the Unity engine: UI text, events and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action listener) => listeners += listener;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The builders of the scenes by build index, in place of scene files.
        public static List<Action> scenes = new List<Action>();
        internal static int? requested;

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}
