// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, coroutines): plain, only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Clone(original, parent); }

        /// <summary>Destroys at once: a destroyed object compares equal to null and no longer runs.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.parent?.kids.Remove(go.transform);
                Kill(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error.
                if (c is Transform) return;
                c.gameObject.comps.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.comps) c.destroyed = true;
            foreach (var k in go.transform.kids) Kill(k.gameObject);
        }

        // Deep copy of the tree, then references into the original tree are pointed at the copy.
        static T Clone<T>(T original, Transform parent) where T : Object
        {
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(src, map);
            root.name = src.name + "(Clone)";
            // Unity copies only serialized fields and leaves the rest at their initial values.
            // Here every instance field below Component is copied, private ones too. References
            // into the copied tree point at the clone, and arrays and List<T> become new
            // containers. Other reference values, such as dictionaries, are shared with the
            // original. A UnityEvent keeps all its listeners, where Unity keeps only persistent
            // ones.
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            var t = root.transform;
            if (parent != null)
            {
                t.p = parent;
                parent.kids.Add(t);
            }
            else
            {
                t.localPosition = src.transform.position;
                t.localRotation = src.transform.rotation;
                t.localScale = src.transform.lossyScale;
            }
            Engine.Refresh(root);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<object, object> map)
        {
            var d = new GameObject(s.name) { active = s.active };
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.localPosition = s.transform.localPosition;
            d.transform.localRotation = s.transform.localRotation;
            d.transform.localScale = s.transform.localScale;
            foreach (var c in s.comps)
                if (!(c is Transform)) map[c] = d.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var k in s.transform.kids)
            {
                var dk = CopyTree(k.gameObject, map).transform;
                dk.p = d.transform;
                d.transform.kids.Add(dk);
            }
            return d;
        }

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            var stop = new[] { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component) };
            for (var t = s.GetType(); Array.IndexOf(stop, t) < 0; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(d, CopyValue(f.GetValue(s), map, true));
            if (s is Behaviour b) ((Behaviour)d).enabled = b.enabled;
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool deep)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (!deep) return v;
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                if (c.Rank == 1 && !c.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(c.GetValue(i), map, false), i);
                return c;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var c = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) c.Add(CopyValue(e, map, false));
                return c;
            }
            if (v is UnityEvent ev) return ev.Copy();
            return v;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            if (c is MonoBehaviour m) Engine.behaviours.Add(m);
            return c;
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (destroyed || active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default(T);
        }

        /// <summary>Depth first, self included; inactive objects only with includeInactive.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T c = includeInactive || activeInHierarchy ? GetComponent<T>() : default(T);
            foreach (var k in transform.kids)
                if (c == null) c = k.gameObject.GetComponentInChildren<T>(includeInactive);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach((T)Activator.CreateInstance(typeof(T), true));
            Engine.Refresh(this);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in Engine.coroutines) if (co.owner == (object)this) co.done = true;
        }

        static Dictionary<Type, MethodInfo[]> cache = new Dictionary<Type, MethodInfo[]>();
        static readonly string[] names = { "Awake", "Start", "Update" };

        // Awake 0, Start 1, Update 2: private ones too, the nearest declaration wins.
        internal void Call(int i)
        {
            var type = GetType();
            if (!cache.TryGetValue(type, out var ms))
            {
                ms = new MethodInfo[names.Length];
                for (int k = 0; k < names.Length; k++)
                    for (var t = type; t != typeof(MonoBehaviour) && ms[k] == null; t = t.BaseType)
                        ms[k] = t.GetMethod(names[k], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                cache[type] = ms;
            }
            // A Start written as an iterator is only invoked here and its enumerator dropped, so
            // its body never runs, while Unity runs it as a coroutine. An exception from these
            // methods propagates to the caller here, where Unity logs it and goes on.
            ms[i]?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int lastFrame;
        internal double resumeAt;

        // Runs to the next yield: WaitForSeconds waits on the frame clock, anything else one frame.
        internal void Step()
        {
            lastFrame = Engine.frame;
            resumeAt = 0;
            // Yielding a Coroutine waits only one frame here, while Unity waits for that coroutine
            // to end. WaitForSeconds counts frames at a fixed 60 a second instead of Unity's
            // scaled game time.
            if (!routine.MoveNext()) done = true;
            else if (routine.Current is WaitForSeconds w) resumeAt = Engine.frame / 60.0 + w.seconds - 1e-6;
        }

        internal bool Ready
        {
            get { return lastFrame < Engine.frame && Engine.frame / 60.0 >= resumeAt; }
        }
    }
}
