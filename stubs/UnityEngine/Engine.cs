// Stand-in for the Unity engine's player loop (frames, lifecycle calls, coroutines), Time and
// Input: plain, only the members the game calls. Engine is this stand-in's own entry for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;

        /// <summary>Runs once per frame after every Update (the tween library advances here).</summary>
        public static event Action afterUpdate;
        /// <summary>Runs on Reset (the tween library drops its tweens here).</summary>
        public static event Action onReset;

        /// <summary>Runs n frames of 1/60 s: Start, Update, tweens, coroutines, as Unity orders them.</summary>
        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                frame++;
                Input.Advance();
                var bs = behaviours.ToArray();
                foreach (var b in bs)
                    if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call(1); }
                foreach (var b in bs)
                    if (b.started && b.isActiveAndEnabled) b.Call(2);
                afterUpdate?.Invoke();
                foreach (var co in coroutines.ToArray())
                {
                    if (co.done) continue;
                    if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                    else if (co.Ready) co.Step();
                }
                coroutines.RemoveAll(c => c.done);
                behaviours.RemoveAll(b => b.destroyed);
                objects.RemoveAll(o => o.destroyed);
            }
        }

        /// <summary>Destroys every object and clears the clock, input, tweens and cached prefs for a fresh scene.</summary>
        public static void Reset()
        {
            foreach (var go in objects) Object.Destroy(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            frame = 0;
            Input.Clear();
            PlayerPrefs.Unload();
            Random.rnd = new System.Random(0);
            onReset?.Invoke();
        }

        // Awake for the tree once it is active; coroutines end when it is not.
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.comps.ToArray())
            {
                if (!(c is MonoBehaviour m) || m.destroyed) continue;
                if (!go.activeInHierarchy) m.StopAllCoroutines();
                else if (!m.awoken) { m.awoken = true; m.Call(0); }
            }
            foreach (var k in go.transform.kids.ToArray()) Refresh(k.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1 / 60f; } }
        public static float time { get { return Engine.frame / 60f; } }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), cur = new HashSet<KeyCode>(),
            down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool multiTouchEnabled;

        /// <summary>Holds or releases a key; GetKeyDown/GetKeyUp see the change on the next frame.</summary>
        public static void SetKey(KeyCode key, bool held_)
        {
            if (held_) held.Add(key); else held.Remove(key);
        }

        public static bool GetKey(KeyCode key) { return cur.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        internal static void Advance()
        {
            down = new HashSet<KeyCode>(held);
            down.ExceptWith(cur);
            up = new HashSet<KeyCode>(cur);
            up.ExceptWith(held);
            cur = new HashSet<KeyCode>(held);
        }

        internal static void Clear()
        {
            held.Clear(); cur.Clear(); down.Clear(); up.Clear();
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }
}
