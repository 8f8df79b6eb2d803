// Stand-in for the Unity engine: the host's side, which the engine's player would do — the frame loop,
// key and axis state, trigger and mouse messages, the build list and scene builders, and the Inspector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Unity
{
    public static class Host
    {
        // The build list of scene names, by build index, and what builds each scene when it is loaded.
        public static string[] scenes = new string[0];
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        // The open scene's objects.
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool quit;
        internal static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        static double time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        public static void Reset()
        {
            scenes = new string[0];
            builders.Clear();
            keys.Clear();
            lastKeys.Clear();
            axes.Clear();
            objects.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            SceneManager.active = new Scene();
            Time.timeScale = 1;
            quit = false;
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                frame++;
                time += Time.deltaTime;
                foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
                {
                    script.started = true;
                    Send(script, "Start");
                }
                if (Time.timeScale > 0)
                {
                    Scripts().ForEach(s => Send(s, "FixedUpdate"));
                    // No gravity is applied, unlike Unity, where a Rigidbody falls by default.
                    foreach (Rigidbody body in Live().Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                    {
                        body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                    }
                }
                Scripts().ForEach(s => Send(s, "Update"));
                foreach (Routine routine in routines.ToList())
                {
                    // A routine stops only when its owner is destroyed; if the owner's object is
                    // merely deactivated it keeps running here, unlike Unity, which stops
                    // coroutines on deactivation.
                    if (routine.owner.Dead)
                    {
                        routines.Remove(routine);
                    }
                    else if (Ready(routine))
                    {
                        Step(routine);
                    }
                }
                objects.RemoveAll(o => o.destroyed);
                objects.ForEach(o => o.components.RemoveAll(c => c.destroyed));
                lastKeys.Clear();
                lastKeys.UnionWith(keys);
                TMPro.TMP_InputField.focused = TMPro.TMP_InputField.activated;
            }
        }

        // Delivers OnTriggerEnter, or OnTriggerExit, to the scripts of both objects, each with the other's collider.
        public static void Trigger(GameObject a, GameObject b, bool enter = true)
        {
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            Send(a, message, b.GetComponent<Collider>());
            Send(b, message, a.GetComponent<Collider>());
        }

        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, args);
            }
        }

        // Sets a field, private ones too, as the Inspector does.
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static IEnumerable<GameObject> Live()
        {
            return objects.Where(o => !o.Dead && o.activeSelf).ToList();
        }

        static List<MonoBehaviour> Scripts()
        {
            return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || script.Dead)
            {
                return;
            }
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static bool Ready(Routine routine)
        {
            switch (routine.body.Current)
            {
                case WaitForSeconds wait:
                    return time >= wait.until - 1e-6;
                case WWW www:
                    return www.isDone;
                default:
                    return frame > routine.frame;
            }
        }

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            if (routine.body.Current is WaitForSeconds wait)
            {
                wait.until = time + wait.seconds;
            }
            routine.frame = frame;
            routines.Add(routine);
        }
    }
}

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;
        internal double until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
