// Stand-in for the Unity engine's object model and player loop (UnityEngine): Object, GameObject,
// components, the Transform hierarchy, MonoBehaviour messages, coroutines, Invoke, Destroy,
// Instantiate, prefabs and scene loading. It is not the engine: no renderer, no physics simulation,
// no audio. The host (the example, the tests) builds the scene and drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object tests false and compares equal to null.
        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => a is null ? !Alive(b) : b is null ? !Alive(a) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj, float t = 0) => Engine.pending.Add((obj, Engine.now + t));
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, asset;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (var t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !asset && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => asset || transform.parent is object && transform.parent.gameObject.IsAsset;

        public void SetActive(bool value)
        {
            active = value;
            // Activation sends only Awake, and only to scripts not yet awoken; this stub never
            // sends OnEnable or OnDisable, which Unity calls when an object is activated or
            // deactivated.
            Engine.Awaken(this);
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = Attach((Component)Activator.CreateInstance(type));
            Engine.Awaken(this);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        // Calls the named method on every behaviour of an active object, as Unity's SendMessage.
        public void SendMessage(string method, object value = null)
        {
            if (!activeInHierarchy) return;
            // Behaviours without the method are skipped silently, whereas Unity's SendMessage logs
            // an error when no receiver exists. Inactive objects get nothing, as in Unity.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, value);
        }

        // By name, or by a path such as "/Canvas/Button (1)" (a leading "/" starts at a root); active objects only.
        public static GameObject Find(string path)
        {
            var parts = path.TrimStart('/').Split('/');
            return Engine.Active().FirstOrDefault(g => Matches(g.transform, parts, parts.Length - 1, path.StartsWith("/")));
        }

        static bool Matches(Transform t, string[] parts, int i, bool rooted) =>
            t.name == parts[i] && (i == 0 ? !rooted || t.parent is null : t.parent is object && Matches(t.parent, parts, i - 1, rooted));

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs to the first yield now, then on later frames (yield return null, WaitForSeconds).
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            // Any yielded value other than WaitForSeconds waits one frame, so a yielded nested
            // coroutine or IEnumerator is not waited for as it is in Unity.
            if (Engine.Advance(r)) Engine.routines.Add(r);
        }

        public void Invoke(string method, float time) => Engine.invokes.Add((this, method, Engine.now + time));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 forward => rotation * Vector3.forward;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta.x = size;
            else sizeDelta.y = size;
        }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>
    /// The host's side of the engine: it resets the scene, keeps prefabs, registers scene builders,
    /// delivers contacts and steps frames in Unity's order.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object obj, double due)> pending = new List<(Object, double)>();
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        internal static double now;
        static int frame;
        internal static string activeScene, pendingScene;

        /// <summary>Exceptions thrown by the scripts' callbacks: logged and passed over, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resume;
            public int frame;
        }

        /// <summary>Starts from an empty scene with the given name.</summary>
        public static void Reset(string sceneName = "Scene")
        {
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); pending.Clear(); scenes.Clear(); Errors.Clear();
            now = 0;
            frame = 0;
            activeScene = sceneName;
            pendingScene = null;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.Clear();
            PlayerPrefs.prefs.Clear();
            SceneManager.Clear();
            Cursor.visible = true;
            Cursor.current = null;
            Application.quitRequested = false;
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
            Random.InitState(Environment.TickCount);
        }

        /// <summary>Keeps the object as an asset: it does not run and is not found; Instantiate makes live copies.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            asset.asset = true;
            return asset;
        }

        /// <summary>What LoadScene of this name builds, after the old scene's objects are gone.</summary>
        public static void RegisterScene(string name, System.Action build) => scenes[name] = build;

        /// <summary>Delivers a contact to both objects, each with the other's Collider2D (or a Collision2D
        /// for OnCollision messages): "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D", "OnCollisionEnter2D".</summary>
        public static void Contact(string message, GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            bool collision = message.StartsWith("OnCollision");
            object forA = collision ? new Collision2D(cb) : (object)cb, forB = collision ? new Collision2D(ca) : (object)ca;
            a.SendMessage(message, forA);
            b.SendMessage(message, forB);
        }

        /// <summary>Runs frames: Start, Update, coroutines, Invoke, then the frame's destroys and scene load.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.deltaTime = FrameTime * Time.timeScale;
                now += Time.deltaTime;
                foreach (var b in behaviours.ToList())
                    if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
                // Only Start and Update are called each frame. FixedUpdate and LateUpdate, which
                // Unity calls, never run, and deltaTime is always 0.02 times timeScale rather than
                // measured.
                foreach (var b in behaviours.ToList())
                    if (b.started && Runs(b)) Call(b, "Update");
                foreach (var r in routines.ToList())
                {
                    if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                    else if (frame > r.frame && now + Epsilon >= r.resume && !Advance(r)) routines.Remove(r);
                }
                foreach (var inv in invokes.Where(inv => now + Epsilon >= inv.due).ToList())
                {
                    invokes.Remove(inv);
                    if (!inv.target.destroyed) Call(inv.target, inv.method);
                }
                foreach (var p in pending.Where(p => now + Epsilon >= p.due).ToList())
                {
                    pending.Remove(p);
                    // No OnDestroy message is sent, unlike Unity.
                    DestroyNow(p.obj);
                }
                behaviours.RemoveAll(b => b.destroyed);
                if (pendingScene != null) LoadPendingScene();
                Input.EndFrame();
            }
        }

        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        internal static bool Advance(Routine r)
        {
            if (!Guard(() => r.body.MoveNext()) || r.owner.destroyed) return false;
            r.frame = frame;
            r.resume = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        internal static void Awaken(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in g.transform.children.ToList()) Awaken(child.gameObject);
        }

        // Unity's messages are found by name on the script's class or its bases, public or not.
        internal static void Call(MonoBehaviour target, string method, object arg = null)
        {
            for (var t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                if (m == null) continue;
                Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }) != null);
                return;
            }
        }

        static bool Guard(Func<bool> callback)
        {
            try { return callback(); }
            catch (Exception e)
            {
                var error = e is TargetInvocationException t ? t.InnerException : e;
                Errors.Add(error);
                Debug.Log(error);
                return false;
            }
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => !g.IsAsset).ToList()) DestroyNow(g);
            pending.Clear();
            activeScene = name;
            if (scenes.TryGetValue(name, out var build)) build();
            Guard(() => { SceneManager.Loaded(name); return true; });
        }

        static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parent = null;
                foreach (var c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        // Copies the object with its components and children; references inside the copy point to the copy.
        internal static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.active = false;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            if (parent is object)
            {
                copy.transform.SetParent(parent);
                copy.active = source.activeSelf;
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Unity copies what it serializes: public fields and [SerializeField] ones.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every public instance field is copied, including readonly and [NonSerialized] ones
            // that Unity leaves at their defaults. A List or other class value is shared with the
            // original rather than copied; only arrays get a new copy, with their references
            // remapped.
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (!(value is Array a)) return value;
            var b = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
            return b;
        }
    }
}
