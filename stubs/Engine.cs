// Stand-in for the Unity engine, not the engine: only the members that the game's scripts and the
// console host call, each doing its plain work. Engine.Frame() is the engine's own frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }
    public enum AndroidActivityIndicatorStyle { InversedLarge }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
        public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
        /// <summary>
        /// Quitting only sets a flag that the host loop checks, unlike Unity, where
        /// Application.Quit closes the application.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory, unlike Unity, where PlayerPrefs are stored on
        /// the device between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) { style = value; }
        public static void StartActivityIndicator() { Console.WriteLine("Activity indicator: " + style); }
    }

    /// <summary>The host presses a key for one frame (down) and releases it the next (up).</summary>
    public static class Input
    {
        public static KeyCode? down, up;
        public static bool GetKeyDown(KeyCode key) { return down == key; }
        public static bool GetKeyUp(KeyCode key) { return up == key; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioClip { public string name; }
    public class Sprite { public string name; }

    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any string can be assigned here, unlike Unity, where setting a tag that the project does
        /// not define throws.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() where T : Component
        {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
        }
    }

    /// <summary>A position is the parent's position plus localPosition; a parent's rotation is not applied.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        Vector3 origin { get { return parent == null ? new Vector3() : parent.position; } }
        /// <summary>
        /// The parent's scale is ignored here as well, unlike Unity, where a parent's scale
        /// multiplies the child's localPosition.
        /// </summary>
        public Vector3 position
        {
            get { return origin + localPosition; }
            set { localPosition = value - origin; }
        }
        public Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle); }
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new Vector3((float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, null);
        }
        public void StartCoroutine(IEnumerator routine) { Engine.Begin(this, routine, false); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Begin(this, Repeat(methodName, time, repeatRate), true); }
        public void CancelInvoke()
        {
            foreach (Engine.Routine routine in Engine.routines)
                if (routine.owner == this && routine.invoke) routine.done = true;
        }
        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { if (!AudioListener.pause) Console.WriteLine("Sound: " + clip.name); }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public SphereCollider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            direction = direction * (1f / direction.magnitude);
            foreach (SphereCollider sphere in Engine.All<SphereCollider>())
            {
                Vector3 toCenter = sphere.transform.position - origin;
                float along = Vector3.Dot(toCenter, direction);
                float square = sphere.radius * sphere.radius - (Vector3.Dot(toCenter, toCenter) - along * along);
                float distance = along - (float)Math.Sqrt(square);
                if (square >= 0f && distance >= 0f && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = sphere;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>
    /// The frame loop, on scaled time: Start once before a behaviour's first Update, Update on every
    /// behaviour whose object is active in the hierarchy, then the due coroutines and invokes, then a
    /// scene load asked for during the frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances a fixed 0.02 s before timeScale, unlike Unity, where the frame
        /// length follows the real clock.
        /// </summary>
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName, loading;
        public static bool quit;
        internal static List<Routine> routines = new List<Routine>();
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public bool invoke, done;
            public float at;
            public int frame;
        }

        public static List<T> All<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static void Begin(MonoBehaviour owner, IEnumerator steps, bool invoke)
        {
            Routine routine = new Routine { owner = owner, steps = steps, invoke = invoke };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routine.done = true;
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.at = Time.time + (wait == null ? 0f : wait.seconds);
            routine.frame = frame;
        }

        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            // Only Start and Update are ever called by name here. Unity also sends Awake, OnEnable
            // and other messages.
            StartNew();
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            foreach (Routine routine in routines.ToArray())
                if (!routine.done && routine.frame < frame && Time.time >= routine.at && routine.owner.gameObject.activeInHierarchy) Step(routine);
            routines.RemoveAll(r => r.done);
            if (loading != null)
            {
                objects.Clear();
                routines.Clear();
                sceneName = loading;
                loading = null;
                // An unknown name still clears every object here and leaves an empty scene under
                // that name. Unity reports an error and keeps the current scene.
                if (scenes.ContainsKey(sceneName)) scenes[sceneName]();
                StartNew();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.loading = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
