// A stand-in for the Unity engine, not Unity's code: the engine's part of running the scripts,
// the frame loop, coroutines and messages, played by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float time;
        }

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int frameCount;

        /// <summary>
        /// Plays one frame: Awake, Start, FixedUpdate, Update, then the coroutines that are due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Awake for objects built or components added since the last frame comes only here, at
            // the start of the next Frame; Unity calls it inside AddComponent or when an object is
            // activated.
            foreach (MonoBehaviour behaviour in Behaviours())
                Awake(behaviour);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            // FixedUpdate runs once per frame, just before Update and with the frame's deltaTime;
            // Unity runs it on a fixed timestep, zero or several times per frame, with
            // Time.deltaTime giving fixedDeltaTime inside it.
            foreach (string method in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour behaviour in Behaviours())
                    if (behaviour.enabled && behaviour.started)
                        Call(behaviour, method, null);
            foreach (Routine routine in routines.ToArray())
            {
                bool stopped = routine.owner.destroyed || !routine.owner.gameObject.activeSelf;
                if (stopped || (frameCount >= routine.frame && Time.time >= routine.time - 0.0001f))
                {
                    routines.Remove(routine);
                    if (!stopped)
                        Resume(routine);
                }
            }
            Input.presses.Clear();
        }

        /// <summary>
        /// Empties the scene and sets the clock, input and physics back, as at the player's start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            frameCount = 0;
            Time.time = 0f;
            Input.presses.Clear();
            Input.axes.Clear();
            Physics2D.ignored.Clear();
            Application.hasQuit = false;
            SceneManager.active = default;
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject gameObject in objects.ToArray())
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (!behaviour.destroyed && gameObject.activeSelf)
                        yield return behaviour;
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
        }

        internal static void Resume(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            routine.frame = frameCount + 1;
            routine.time = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f);
            routines.Add(routine);
        }

        /// <summary>
        /// Calls a method by name, as the engine sends its messages; an exception is logged, as the engine does.
        /// </summary>
        internal static void Call(object target, string methodName, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, Members);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                return;
            }
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(Members))
                    yield return field;
        }
    }

    /// <summary>
    /// The part of loading a scene that fills in the Inspector's values.
    /// </summary>
    public static class Inspector
    {
        public static void Set(object target, string fieldName, object value)
        {
            Engine.Fields(target.GetType()).First(f => f.Name == fieldName).SetValue(target, value);
        }
    }
}
