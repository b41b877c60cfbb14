// Stand-in for the Unity engine's UI (UnityEngine.UI), event system (UnityEngine.EventSystems)
// and scene manager (UnityEngine.SceneManagement).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic { }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { colorMultiplier = 1, normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.grey, selectedColor = Color.white, disabledColor = Color.grey };
    }
    public class Button : Selectable { }
    public class Toggle : Selectable
    {
        public bool isOn;
    }
    public class Slider : Selectable
    {
        float _value;
        /// <summary>
        /// Changing minValue or maxValue leaves the stored value unclamped, unlike Unity, which
        /// clamps it again into the new range.
        /// </summary>
        public float minValue, maxValue = 1;
        public bool wholeNumbers;
        public float value
        {
            get => _value;
            set => _value = Mathf.Clamp(wholeNumbers ? (float)Math.Round(value) : value, minValue, maxValue);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; internal set; }
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// The selection is only stored, while Unity also sends deselect and select events to the
        /// objects involved.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneUtility
    {
        /// <summary>
        /// Paths are always built under Assets/Scenes from the build-list name, whereas Unity
        /// returns each scene's own asset path.
        /// </summary>
        public static string GetScenePathByBuildIndex(int buildIndex) =>
            buildIndex >= 0 && buildIndex < Host.buildScenes.Length ? "Assets/Scenes/" + Host.buildScenes[buildIndex] + ".unity" : "";
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene { name = "", buildIndex = -1 };
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static int? pending;

        public static int sceneCountInBuildSettings => Host.buildScenes.Length;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) { if (Check(sceneBuildIndex)) pending = sceneBuildIndex; }
        public static void LoadScene(string sceneName) => LoadScene(IndexOf(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!Check(sceneBuildIndex)) return null;
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            loading.Add(op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName));

        static int IndexOf(string sceneName) => Array.IndexOf(Host.buildScenes, sceneName);
        static bool Check(int index)
        {
            if (index >= 0 && index < Host.buildScenes.Length) return true;
            Debug.LogError("Scene " + index + " is not in the build list");
            return false;
        }

        internal static void Activate(int index)
        {
            active = new Scene { name = Host.buildScenes[index], buildIndex = index };
        }
    }
}

namespace UnityEngine
{
    /// <summary>A scene load in progress: progress rises over frames and the scene opens at the end.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
