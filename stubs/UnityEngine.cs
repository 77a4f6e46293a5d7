// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms): a plain host with no rendering, holding only the members that
// the scripts in src/ and the start call. Engine, at the end, plays the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Components of type T on objects active in the hierarchy, in the order made.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            return Engine.components.Where(c => c is T && c.gameObject.activeInHierarchy).Cast<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in its
        /// Tag Manager.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            // As in Unity, a behaviour's coroutines stop when its object is deactivated.
            Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake does not run here; Engine.Step calls it on the next frame. Unity calls Awake
            // inside AddComponent when the object is active.
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Components of type T on this object and its children active in the hierarchy, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts here even when the object is inactive; Unity refuses to start it
            // and logs an error.
            return Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// World position and rotation as Euler angles. The parent counts for activation only: a
    /// child keeps its own world position and rotation.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 euler;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = euler }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public Quaternion localRotation
        {
            // This is the same as the world rotation, since parents do not turn children here; in
            // Unity it is relative to the parent.
            get { return rotation; }
            set { rotation = value; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward
        {
            get
            {
                double yaw = euler.y * Math.PI / 180, pitch = euler.x * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds the angles to the Euler angles. Unity composes the turn about the object's own
            // axes, so the results can differ once an object is tilted in x or z.
            eulerAngles = euler + new Vector3(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// Turns the position about point and the heading with it; the axis is taken as world up,
        /// the only axis the scripts use.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double a = angle * Math.PI / 180;
            Vector3 offset = position - point;
            position = point + new Vector3((float)(offset.x * Math.Cos(a) + offset.z * Math.Sin(a)), offset.y, (float)(offset.z * Math.Cos(a) - offset.x * Math.Sin(a)));
            Rotate(0, angle, 0);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Holds the rotation as Euler angles; nothing in the scripts builds one from parts.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// The centre is the object's position; Unity gives the centre of the rendered mesh's world
        /// bounds.
        /// </summary>
        public Bounds bounds { get { return new Bounds { center = transform.position }; } }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// An axis-aligned box of size times the object's scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool freezeRotation, isKinematic;
        internal Vector3 force;
        internal HashSet<Collider> touching = new HashSet<Collider>();

        /// <summary>
        /// A force over the next physics step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }
    }

    public class Camera : Component { }

    public class Canvas : Component { }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Plays nothing and ignores volumeScale; it only prints the clip's name.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Print("sound: " + clip.name);
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        /// <summary>
        /// Always 0.02 here; in Unity it is the length of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.deltaTime; } }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets a flag, which Engine.Run and the start's input loop check; the current
            // frame goes on.
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Prints the URL instead of opening it.
            Engine.Print("open URL: " + url);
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

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public static class Social
    {
        /// <summary>
        /// Null until something assigns it, so the calls below throw NullReferenceException before
        /// Play Games is activated. Unity falls back to its built-in local platform instead.
        /// </summary>
        public static ISocialPlatform Active;

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// The host's part, which Unity's player plays itself; not a Unity API. Start registers the
    /// scene builders by build index and loads scene 0 as a new process would; Step runs one frame
    /// at a fixed deltaTime.
    /// </summary>
    public static class Engine
    {
        public const float deltaTime = 0.02f;
        public static bool quit;
        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static int sceneToLoad = -1;
        static Action[] scenes;

        public static void Start(params Action[] sceneBuilders)
        {
            scenes = sceneBuilders;
            time = 0;
            quit = false;
            PlayerPrefs.values.Clear();
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.Instance = new GooglePlayGames.PlayGamesPlatform();
            Monetization.Monetization.initialized = false;
            Load(0);
        }

        static void Load(int index)
        {
            objects.Clear();
            components.Clear();
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            sceneToLoad = -1;
            scenes[index]();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / deltaTime); n > 0 && !quit; n--)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: Awake and Start for newly active behaviours, a physics step, Update, the
        /// coroutines that are due, the tweens, LateUpdate, then a scene load asked for.
        /// </summary>
        public static void Step()
        {
            time += deltaTime;
            Each(b => !b.awoken, b => { b.awoken = true; Send(b, "Awake"); });
            Each(b => !b.started, b => { b.started = true; Send(b, "Start"); });
            Physics();
            Each(b => b.started, b => Send(b, "Update"));
            foreach (Coroutine routine in routines.ToArray())
            {
                if (time >= routine.resumeAt - 1e-6 && routines.Contains(routine))
                {
                    Resume(routine);
                }
            }
            DG.Tweening.DOTween.Update(deltaTime);
            Each(b => b.started, b => Send(b, "LateUpdate"));
            if (sceneToLoad >= 0)
            {
                Load(sceneToLoad);
            }
        }

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy && when(behaviour))
                {
                    action(behaviour);
                }
            }
        }

        /// <summary>
        /// Calls a method of target by name, public or not, as Unity sends its messages; an
        /// exception is logged and the caller goes on.
        /// </summary>
        public static void Send(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + target.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Print("exception in coroutine of " + coroutine.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(coroutine);
                return;
            }
            // After WaitForSeconds it resumes once that much time has passed, after null on the next frame.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = time + (wait != null ? wait.seconds : 1e-3);
        }

        /// <summary>
        /// Moves each non-kinematic rigidbody by its force, drag and velocity (no gravity), then
        /// tells its scripts of each enabled collider that its sphere collider starts to overlap.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                if (body.isKinematic)
                {
                    continue;
                }
                body.velocity = (body.velocity + body.force * (deltaTime / body.mass)) * Math.Max(0, 1 - body.drag * deltaTime);
                body.force = Vector3.zero;
                body.transform.position = body.transform.position + body.velocity * deltaTime;

                SphereCollider sphere = body.GetComponent<SphereCollider>();
                if (sphere == null || !sphere.enabled)
                {
                    continue;
                }
                HashSet<Collider> touching = new HashSet<Collider>(Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.gameObject != body.gameObject && Overlap(sphere, c)));
                foreach (Collider other in touching.Where(c => !body.touching.Contains(c)).ToArray())
                {
                    // Only the moving body's scripts are told of the contact; Unity also sends the
                    // message to the scripts on the other object.
                    foreach (MonoBehaviour script in body.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (sphere.isTrigger || other.isTrigger)
                        {
                            Send(script, "OnTriggerEnter", other);
                        }
                        else
                        {
                            Send(script, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                        }
                    }
                }
                body.touching = touching;
            }
        }

        static bool Overlap(SphereCollider sphere, Collider other)
        {
            Vector3 center = sphere.transform.position;
            float radius = sphere.radius * sphere.transform.localScale.x;
            Vector3 otherCenter = other.transform.position, scale = other.transform.localScale;
            SphereCollider otherSphere = other as SphereCollider;
            if (otherSphere != null)
            {
                return Vector3.Distance(center, otherCenter) < radius + otherSphere.radius * scale.x;
            }
            BoxCollider box = other as BoxCollider;
            if (box == null)
            {
                return false;
            }
            Vector3 half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) * 0.5f;
            Vector3 closest = new Vector3(Mathf.Clamp(center.x, otherCenter.x - half.x, otherCenter.x + half.x), Mathf.Clamp(center.y, otherCenter.y - half.y, otherCenter.y + half.y), Mathf.Clamp(center.z, otherCenter.z - half.z, otherCenter.z + half.z));
            return Vector3.Distance(center, closest) < radius;
        }

        public static void Print(string line)
        {
            Console.WriteLine(line);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        /// <summary>
        /// Color is a field here, so its alpha can be set in place. Unity's Graphic.color is a
        /// property, where color.a = 0 does not compile.
        /// </summary>
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Component
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame every object is destroyed and the scene is built again.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }
}
