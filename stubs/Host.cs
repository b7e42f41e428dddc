// Stand-in for the engine's player loop: the host that runs frames, Invokes, destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The scene names by build index: the host's setting.</summary>
        public static string[] ScenesInBuild = new string[0];
        /// <summary>The file that keeps PlayerPrefs between runs.</summary>
        public static string PrefsFile = "playerprefs.tsv";
        public static readonly List<string> URLsOpened = new List<string>();
        public static bool QuitAsked;
        public static readonly List<string> Log = new List<string>();
        public static AndroidJavaObject Activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public float due;
            public readonly float rate;
            public Invocation(MonoBehaviour target, string method, float due, float rate)
            {
                this.target = target; this.method = method; this.due = due; this.rate = rate;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static int activeScene, pendingScene = -1;

        public static void HoldKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key); else keys.Remove(key);
        }

        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); destroys.Clear(); keys.Clear(); Log.Clear(); URLsOpened.Clear();
            CrossPlatformInputManager.Reset();
            Time.time = Time.deltaTime = 0;
            activeScene = 0; pendingScene = -1; QuitAsked = false;
            Activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            AdsCaller.showInterstitial = AdsCaller.showVideo = false;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Running(b)) { b.started = true; b.Call("Start"); }
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.rate < 0 || i.target.destroyed) invokes.Remove(i); else i.due += i.rate;
                if (!i.target.destroyed) i.target.Call(i.method);
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Running(b)) b.Call("Update");
            foreach (NavMeshAgent agent in Live(typeof(NavMeshAgent)))
                if (agent.enabled) agent.Move(deltaTime);
            foreach (Rigidbody body in Live(typeof(Rigidbody)))
                body.transform.position += body.velocity * deltaTime;

            if (pendingScene >= 0)
            {
                foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToList()) Remove(g);
                activeScene = pendingScene;
                pendingScene = -1;
            }
            for (int n = destroys.FindIndex(d => d.due <= Time.time); n >= 0; n = destroys.FindIndex(d => d.due <= Time.time))
            {
                Object obj = destroys[n].obj;
                destroys.RemoveAt(n);
                Remove(obj);
            }
            CrossPlatformInputManager.Release();
        }

        static bool Running(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static List<Component> Live(Type type) =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();

        internal static void Propagate(GameObject g, bool was)
        {
            if (g.activeInHierarchy != was) Notify(g, !was);
        }

        static void Notify(GameObject g, bool on)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                if (on) Wake(mb);
                else if (mb.awoken && mb.enabled) mb.Call("OnDisable");
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Notify(child.gameObject, on);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; mb.Call("Awake"); }
            if (mb.enabled) mb.Call("OnEnable");
        }

        static void Remove(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) Notify(g, false);
                g.transform.parent?.children.Remove(g.transform);
                Kill(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) mb.Call("OnDisable");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            if (copy.activeInHierarchy) Notify(copy, true);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf(original as Component)];
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var g = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            g.transform.SetParent(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.ShallowCopy();
                k.gameObject = g;
                if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
                g.components.Add(k);
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform);
            return g;
        }
    }
}
