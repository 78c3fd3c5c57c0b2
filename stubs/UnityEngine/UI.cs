// Stands in for Unity's UI, audio mixer and scene loading (UnityEngine.UI, .Audio, .SceneManagement).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    /// <summary>Keeps its value between its minimum and maximum.</summary>
    public class Slider : Component
    {
        float min, max = 1, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = System.Math.Min(System.Math.Max(value, min), max); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, the scene of that name replaces the current one.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
