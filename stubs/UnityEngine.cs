// Stand-in for the Unity engine (UnityEngine), not the engine itself: the scene objects, components
// and services that the scripts in src/ call, kept as plain values. The frame loop that drives them
// is in Host.cs, the physics in Physics.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference converts to false here. Unity also gives false for an object that
        /// has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        /// <summary>
        /// Copies a GameObject, or the GameObject of a component, with its components and children.
        /// References among the copied objects point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            source.Copy(map);
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped))
                            f.SetValue(c, mapped);
                    }
                }
            }
            return (T)map[original];
        }

        internal Object Clone() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// The first active object with this name.
        /// </summary>
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

        /// <summary>
        /// The active objects with this tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name. Unity's Instantiate gives the new root object the
            // source name with "(Clone)" appended.
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.Clone();
                if (clone is MonoBehaviour behaviour)
                    behaviour.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map).transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    /// <summary>
    /// Keeps its place relative to its parent; scale is its own.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Send(this, methodName)); }

        public void StopCoroutine(IEnumerator routine) { Coroutine.Stop(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// A routine runs up to its first yield when started; each frame after that it goes on once
    /// what it waits for is over.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        bool done;
        object wait;
        int frame;
        double until;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            running.Add(c);
            c.MoveNext();
            return c;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in running.Where(c => c.owner == owner && c.routine == routine))
                c.done = true;
        }

        void MoveNext()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            if (wait is WaitForSeconds w)
                until = Time.now + w.seconds;
        }

        bool ready
        {
            get
            {
                return !done && Time.frameCount > frame
                    && !(wait is WaitForSeconds && Time.now < until - 1e-6)
                    && !(wait is Coroutine inner && !inner.done);
            }
        }

        internal static void Tick()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.ready)
                    c.MoveNext();
            }
            running.RemoveAll(c => c.done);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, and AddComponent never reads this attribute, so no required
        /// component is ever added. Unity adds the missing required components when the component
        /// is added.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host before the scene starts.
        /// </summary>
        public static string loadedLevelName = "";
        public static int targetFrameRate = -1;
        /// <summary>
        /// Stand-in only: true once Quit has been called; no frame runs after it.
        /// </summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit() { hasQuit = true; }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>
        /// The body is empty, so this draws nothing. Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public enum KeyCode
    {
        Tab,
        Escape,
        E
    }

    /// <summary>
    /// A key or button is down in the one frame it is pressed and up in the one frame it is
    /// released. The host sets what is held and the axes for the coming frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Screen pixels, 0,0 at the bottom left; the host sets it.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
        public static bool GetKeyUp(KeyCode key) { return Up(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return Down("Mouse" + button); }
        public static bool GetMouseButtonUp(int button) { return Up("Mouse" + button); }
        /// <summary>
        /// An axis that was not set this frame gives 0 in this stub. Unity throws for an axis name
        /// that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

        static bool Down(string name) { return held.Contains(name) && !heldBefore.Contains(name); }
        static bool Up(string name) { return !held.Contains(name) && heldBefore.Contains(name); }

        /// <summary>
        /// Stand-in only: holds or releases a key from the coming frame on.
        /// </summary>
        public static void SetKey(KeyCode key, bool down) { Set(key.ToString(), down); }

        /// <summary>
        /// Stand-in only: holds or releases a mouse button (0 left, 1 right) from the coming frame on.
        /// </summary>
        public static void SetMouseButton(int button, bool down) { Set("Mouse" + button, down); }

        /// <summary>
        /// Stand-in only: an axis value for the coming frame alone.
        /// </summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        static void Set(string name, bool down)
        {
            if (down)
                held.Add(name);
            else
                held.Remove(name);
        }

        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
            axes.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble is always below 1, so max itself is never returned. Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                Vector3 v = insideUnitSphere;
                while (v.x * v.x + v.y * v.y > 1)
                    v = insideUnitSphere;
                return new Vector2(v.x, v.y);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do
                    v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.sqrMagnitude > 1);
                return v;
            }
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return MathF.Floor(f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are plain fields fixed at 1280 by 720 unless something sets them.
        /// Unity's width and height are read-only and report the real screen or window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Vertical, in degrees.
        /// </summary>
        public float fieldOfView = 60;

        /// <summary>
        /// The first enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                return GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = MathF.Tan(fieldOfView * MathF.PI / 360f);
            float x = (position.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height;
            float y = (position.y / Screen.height * 2 - 1) * h;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop is called. In Unity it turns false by itself when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0); }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0); }
        public void SetColor(string name, Color color) { colors[name] = color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public Color startColor, endColor;

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class ParticleSystem : Component
    {
    }
}
