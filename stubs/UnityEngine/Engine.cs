// Not part of Unity: the player loop that Unity runs and that example/ drives here. It calls
// Awake, Start and Update as Unity does, fires Invoke/InvokeRepeating on scaled game time and
// logs a script's exception to standard error, then goes on with the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Invocation
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
            public float Rate;
            public long Order;
        }

        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Invocation> Invocations = new List<Invocation>();
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        private static long _order;
        private static bool _loading;

        /// <summary>Exceptions thrown by scripts since the scene was loaded.</summary>
        public static int Errors { get; private set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Clears the scene, the timers, the input and the game time before a scene is loaded.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.Scene.ToArray()) Object.Destroy(go);
            GameObject.Scene.Clear();
            Behaviours.Clear();
            Invocations.Clear();
            Errors = 0;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
        }

        /// <summary>Loads a scene: clears the last one, lets build make the objects and set their fields, then runs Awake as Unity does on load.</summary>
        public static void LoadScene(Action build)
        {
            Reset();
            _loading = true;
            try
            {
                build();
            }
            finally
            {
                _loading = false;
            }
            AwakePending();
        }

        /// <summary>Every object of the scene, in the order they were made.</summary>
        public static IList<GameObject> SceneObjects
        {
            get { return GameObject.Scene.AsReadOnly(); }
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            Behaviours.Add(behaviour);
            if (!_loading && behaviour.gameObject.activeInHierarchy) Awake(behaviour);
        }

        internal static void AwakePending()
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (!_loading && !behaviour.IsAwake && !behaviour.IsDestroyed && behaviour.gameObject.activeInHierarchy) Awake(behaviour);
            }
        }

        private static void Awake(MonoBehaviour behaviour)
        {
            behaviour.IsAwake = true;
            Call(behaviour, "Awake");
        }

        /// <summary>Runs one frame of dt seconds: Start, Update, then the invokes that came due.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            MonoBehaviour[] frame = Behaviours.ToArray();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (IsRunning(behaviour) && !behaviour.IsStarted)
                {
                    behaviour.IsStarted = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                if (IsRunning(behaviour) && behaviour.IsStarted) Call(behaviour, "Update");
            }
            FireInvokes();
            Input.EndFrame();
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.IsDestroyed && behaviour.enabled && behaviour.IsAwake && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
        {
            Invocations.Add(new Invocation { Target = target, Method = method, Due = Time.time + delay, Rate = rate, Order = _order++ });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            Invocations.RemoveAll(x => x.Target == target && x.Method == method);
        }

        private static void FireInvokes()
        {
            long frameOrder = _order;
            while (true)
            {
                Invocation next = null;
                foreach (Invocation invocation in Invocations)
                {
                    if (invocation.Order < frameOrder && invocation.Due <= Time.time && (next == null || invocation.Due < next.Due)) next = invocation;
                }
                if (next == null) return;
                if (next.Rate > 0f) next.Due += next.Rate;
                else Invocations.Remove(next);
                if (next.Target.IsDestroyed) Invocations.Remove(next);
                else Call(next.Target, next.Method);
            }
        }

        /// <summary>Calls a script's method by name, private ones included, as Unity does; an exception is logged and the frame goes on.</summary>
        public static void Call(Component target, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo info = FindMethod(target.GetType(), method, types);
            if (info == null) return;
            Run(() => info.Invoke(target, args));
        }

        /// <summary>Finds a method by name on the type or its bases; with argument types given, one that takes them.</summary>
        public static MethodInfo FindMethod(Type type, string method, Type[] types)
        {
            (Type, string) key = (type, method + types.Length);
            if (types.Length == 0 && Methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == method && m.GetParameters().Length == types.Length) found = m;
                }
            }
            if (types.Length == 0) Methods[key] = found;
            return found;
        }

        /// <summary>Runs a piece of the player's input or a script call; an exception is written with its stack trace and counted.</summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors++;
                Console.Error.WriteLine(inner);
            }
        }
    }
}
