// Stand-in for the Unity engine (not Unity's code): the scene of objects, their components and
// the MonoBehaviour life cycle, with only the members this project calls. Prefab and scene content
// is not written: Find of a missing child makes a blank active node, and GetComponent of a
// concrete component class that the object lacks adds it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original) { return Instantiate<Object>(original); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned, and the copy starts at the root. Awake runs on
            // every behaviour of the copy even if it is inactive, whereas Unity also clones
            // components and defers Awake until the object is active.
            GameObject copy = ((GameObject)(Object)original).Clone(null);
            copy.name = original.name + "(Clone)";
            foreach (MonoBehaviour b in copy.Behaviours(false))
            {
                b.Call("Awake");
            }
            return copy as T;
        }

        // Destroys now, or after t seconds of game time.
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                Engine.After(t, () => Destroy(obj));
                return;
            }
            if (!obj)
                return;
            // Destruction happens at once, while Unity waits until the end of the current frame.
            if (obj is GameObject go)
            {
                foreach (GameObject g in go.Tree(false))
                {
                    g.components.ForEach(c => (c as MonoBehaviour)?.Call("OnDestroy"));
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                }
                go.transform.Siblings().Remove(go.transform);
            }
            else if (obj is Component c)
            {
                (c as MonoBehaviour)?.Call("OnDestroy");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, where a Unity GameObject made this way has a
            // plain Transform.
            transform = new RectTransform();
            Attach(transform);
            Engine.roots.Add(transform);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // "GameRoot/UIRoot/Panels": a root object, then the path below it.
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            // Inactive objects are found too, while Unity's GameObject.Find returns only active
            // ones.
            Transform root = Engine.roots.Find(t => t.name == parts[0]) ?? new GameObject(parts[0]).transform;
            return (parts.Length > 1 ? root.Find(parts[1]) : root).gameObject;
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is called, unlike Unity; deactivating only stops
            // coroutines.
            activeSelf = value;
            if (!value)
            {
                foreach (MonoBehaviour b in Behaviours(false))
                {
                    b.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            Component c = components.Find(type.IsInstanceOfType);
            return c != null || type.IsAbstract || type.IsInterface ? c : AddComponent(type);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Tree(bool activeOnly)
        {
            if (activeOnly && !activeSelf)
                yield break;
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject g in child.gameObject.Tree(activeOnly))
                    yield return g;
        }

        internal List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            return Tree(activeOnly).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // A deep copy: public fields of the components that are not engine objects, and the children.
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.Move(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component cc = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                foreach (FieldInfo f in c.GetType().GetFields().Where(f => !typeof(Object).IsAssignableFrom(f.FieldType)))
                    f.SetValue(cc, f.GetValue(c));
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Parent rotation and scale are ignored, since world position is just the sum of local
            // positions, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Move(p);
            position = pos;
        }

        internal void Move(Transform p)
        {
            Siblings().Remove(this);
            parent = p;
            Siblings().Add(this);
        }

        internal List<Transform> Siblings() { return parent == null ? Engine.roots : parent.children; }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
            {
                Transform next = t.children.Find(c => c.name == n);
                if (next == null)
                {
                    next = new GameObject(n).transform;
                    next.Move(t);
                }
                t = next;
            }
            return t;
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
        public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float due;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        List<Coroutine> coroutines = new List<Coroutine>();

        // Runs to the first yield now; `yield return null` or a number waits a frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine c) { coroutines.Remove(c); }
        public void StopAllCoroutines() { coroutines.Clear(); }

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, () => { if (this) Call(methodName); });
        }

        void Step(Coroutine c)
        {
            c.frame = Engine.frame;
            if (!c.routine.MoveNext())
                coroutines.Remove(c);
            else
                c.due = Engine.now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && c.frame < Engine.frame && c.due <= Engine.now + 0.0001f)
                    Step(c);
        }

        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    // The host's hooks: a frame of game time, and the quit.
    public static class Engine
    {
        internal static List<Transform> roots = new List<Transform>();
        internal static int frame;
        internal static float now;
        static List<(float due, Action act)> timers = new List<(float, Action)>();

        internal static void After(float t, Action act) { timers.Add((now + t, act)); }

        static List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            return roots.ToList().SelectMany(r => r.gameObject.Behaviours(activeOnly)).ToList();
        }

        // Coroutines, then Start before the first Update, then Update, for each active behaviour; then timers.
        public static void Frame(float dt)
        {
            frame++;
            now += dt;
            Time.deltaTime = dt;
            foreach (MonoBehaviour b in Behaviours(true))
            {
                if (!b || !b.gameObject.activeInHierarchy)
                    continue;
                // Coroutines resume before Start and Update here, while Unity resumes yield-null
                // coroutines after Update.
                b.RunCoroutines();
                if (!b.enabled)
                    continue;
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            foreach (var timer in timers.ToList().Where(t => t.due <= now + 0.0001f))
            {
                timers.Remove(timer);
                timer.act();
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours(false))
                b.Call("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
