// Stand-in for Unity's player loop, run by the host: Awake, Start, Update and coroutines on simulated
// time with a fixed frame step, and scene loads at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float step = 1 / 30f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        internal static string levelToLoad;

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static float time;
        public static int frameCount;
        /// <summary>The host builds the named scene.</summary>
        public static Action<string> sceneBuilder;

        public static void Frame()
        {
            frameCount++;
            time += step;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                Call(behaviour, "Update");
            foreach (Routine routine in routines.Where(r => time >= r.wakeAt).ToList())
                Resume(routine);
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keep).ToList())
                    Remove(go);
                sceneBuilder(level);
            }
        }

        /// <summary>Destroys every object, kept or not, stops every coroutine and sets the clock to 0.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
                Remove(go);
            routines.Clear();
            levelToLoad = null;
            time = 0;
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(go => go.activeInHierarchy)
            .SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform)
                Remove(child.gameObject);
            go.transform.parent = null;
            objects.Remove(go);
            go.destroyed = true;
        }

        /// <summary>Calls a method of any access; runs it as a coroutine when it returns one. False when there is none.</summary>
        internal static bool Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            // Text arguments are converted to the parameter type here, so SendMessage can deliver
            // "5" to an int parameter. Unity's SendMessage does not convert.
            object[] values = method.GetParameters().Select((p, i) => i >= args.Length ? null
                : args[i] is IConvertible ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture) : args[i]).ToArray();
            try
            {
                if (method.Invoke(behaviour, values) is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

        static void Resume(Routine routine)
        {
            routines.Remove(routine);
            // Only destroyed owners stop their coroutines. Unity also stops a coroutine when its
            // object is deactivated.
            if (routine.owner.gameObject.destroyed) return;
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Log(e);
                return;
            }
            routine.wakeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time + step / 2;
            routines.Add(routine);
        }

        static void Log(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
    }
}
