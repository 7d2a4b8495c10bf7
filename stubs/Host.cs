// Stand-in only, not part of the Unity engine's API: the part that the engine's player does, for a
// host that builds a scene in code. It runs frames (Start, FixedUpdate, physics, Update, invokes,
// coroutines) and empties the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// Runs one frame that moves Time.time by step × Time.timeScale. Nothing runs after
        /// Application.Quit.
        /// </summary>
        public static void Frame(float step = 0.02f)
        {
            if (Application.hasQuit)
                return;
            Time.deltaTime = step * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.deltaTime > 0)
            {
                SendAll("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            SendAll("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (Time.now >= i.next - 1e-6 && invokes.Contains(i))
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            }
            Coroutine.Tick();
            Input.EndFrame();
        }

        /// <summary>
        /// Runs frames for this many seconds of steps, or until the game quits.
        /// </summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !Application.hasQuit; i--)
                Frame(step);
        }

        /// <summary>
        /// Empties the scene and sets time, input and quitting back to the start.
        /// </summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            invokes.Clear();
            Coroutine.running.Clear();
            Physics.Clear();
            Input.Clear();
            Time.now = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Application.hasQuit = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Send(b, message);
            }
        }

        /// <summary>
        /// Calls the named method, private too, if the behaviour has it.
        /// </summary>
        internal static object Send(MonoBehaviour target, string message, params object[] args)
        {
            (Type, string, int) key = (target.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                Type[] signature = args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) };
                for (Type t = key.Item1; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, signature, null);
                methods[key] = method;
            }
            return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, next = Time.now + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && i.method == method);
        }
    }
}
