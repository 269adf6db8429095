// A stand-in for the Unity engine, not Unity's code: input, time, logging, attributes and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        DownArrow,
        Q,
        S,
        T,
        W
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<object> presses = new HashSet<object>();

        /// <summary>
        /// Holds an axis at a value until it is set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// Presses a key (a KeyCode), a button (its name) or a mouse button (its number) for this frame.
        /// </summary>
        public static void Press(object input)
        {
            presses.Add(input);
        }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButtonDown(string buttonName) => presses.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => presses.Contains(key);
        public static bool GetMouseButtonDown(int button) => presses.Contains(button);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Editor drawing: does nothing here.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit, so that the host can stop.
        /// </summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }

        public Type type { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>
        /// Tells the host that a scene is loaded, so that it builds the scene's objects.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
                Object.Destroy(gameObject);
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}
