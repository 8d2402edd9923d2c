// Stand-in for the Unity engine: the host's part, which the Unity player plays around the scripts:
// the loaded scene, the frame loop, coroutines, scene loading and the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public IEnumerator body;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int activeScene;
        internal static int? sceneToLoad;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit { get; internal set; }

        /// <summary>
        /// Empties the engine: no scene, none registered, time at 0, no input held.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            axes.Clear();
            pressed.Clear();
            scenes.Clear();
            activeScene = 0;
            sceneToLoad = null;
            quit = false;
            Time.now = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Cursor.visible = true;
        }

        /// <summary>
        /// Registers what builds the scene of this build index, as the build settings list the scenes.
        /// </summary>
        public static void AddScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// The loaded scene's object of that name, active or not.
        /// </summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>
        /// The button is down for the next frame only.
        /// </summary>
        public static void Press(string button)
        {
            pressed.Add(button);
        }

        /// <summary>
        /// One frame: FixedUpdate and a physics step while time runs, Update, the coroutines whose
        /// wait is over, a scene load asked for in the frame, and last Start where it is due, so
        /// that a script has started before its first Update and before the host acts again.
        /// </summary>
        public static void Frame()
        {
            Time.now += Time.step * Time.timeScale;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Physics.Step();
            }
            Send("Update");
            foreach (Routine routine in routines.Where(r => r.resumeAt <= Time.now + 1e-6).ToList())
            {
                if (routines.Remove(routine))
                {
                    Resume(routine);
                }
            }
            pressed.Clear();
            if (sceneToLoad != null)
            {
                activeScene = sceneToLoad.Value;
                sceneToLoad = null;
                objects.Clear();
                routines.Clear();
                scenes[activeScene]();
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.gameObject.activeSelf))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        internal static void Resume(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.resumeAt = Time.now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(routine);
            }
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && script.gameObject.activeSelf)
                {
                    Call(script, message);
                }
            }
        }

        /// <summary>
        /// Calls the target's method of that name whatever its access, as the engine sends its
        /// messages; a script without it is passed over.
        /// </summary>
        internal static object Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, name)] = method;
            }
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
