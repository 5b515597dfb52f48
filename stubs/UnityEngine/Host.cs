// Stand-in for the Unity player's own part: the frame loop (Start, Update, OnGUI, coroutines,
// destruction, level loading) and the messages a host sends to objects. Not a Unity API: the
// console host in example/ drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    internal static class Host {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal const double FrameSeconds = 0.02;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<double, Object>> destroyQueue = new List<KeyValuePair<double, Object>>();
        // Levels by build index: name and the code that builds it.
        internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        internal static double time;
        internal static long frame;
        internal static string pendingLevel;
        internal static bool quit;
        internal static TextWriter output = Console.Out;

        internal static void Print(string line) { output.WriteLine(line); }

        // An object that is not in the scene, such as a prefab that Instantiate copies.
        internal static GameObject Asset(string name) {
            GameObject go = new GameObject(name);
            go.asset = true;
            go.activeSelf = false;
            scene.Remove(go);
            return go;
        }

        internal static T Add<T>(this GameObject go) where T : Component, new() {
            T c = new T();
            c.owner = go;
            go.components.Add(c);
            return c;
        }

        internal static void Load(string name) {
            var level = levels.FirstOrDefault(l => l.Key == name);
            if (level.Value == null) {
                Print("level " + name + " is not built yet");
                return;
            }
            foreach (GameObject go in scene.ToList()) DestroyNow(go);
            scene.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Print("loaded level " + name);
            level.Value();
        }

        internal static void RunFrame() {
            frame++;
            // Every frame lasts a fixed 0.02 s times timeScale here, while Unity's deltaTime is
            // the measured time of the last frame.
            Time.deltaTime = (float)(FrameSeconds * Time.timeScale);
            time += FrameSeconds * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList()) {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList()) Call(b, "Update");
            // OnGUI runs once per frame here; Unity calls it once or more per frame, once for each
            // GUI event.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList()) Call(b, "OnGUI");
            foreach (Coroutine co in coroutines.ToList()) {
                if (!co.done && !co.waitingOnChild && frame >= co.readyFrame && time >= co.readyTime - 1e-6) co.Step();
            }
            coroutines.RemoveAll(co => co.done || co.OwnerGone);
            foreach (var entry in destroyQueue.Where(e => e.Key <= time + 1e-6).ToList()) {
                destroyQueue.Remove(entry);
                DestroyNow(entry.Value);
            }
            if (pendingLevel != null) {
                string name = pendingLevel;
                pendingLevel = null;
                Load(name);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() {
            foreach (GameObject go in scene.ToList()) {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToList()) {
                    if (c is MonoBehaviour b && b.enabled && !b.destroyed) yield return b;
                }
            }
        }

        /// <summary>
        /// No OnDestroy message is sent here, unlike Unity, which calls OnDestroy on the behaviours
        /// of a destroyed object.
        /// </summary>
        static void DestroyNow(Object obj) {
            if (obj is GameObject go) {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.parent = null;
                scene.Remove(go);
            } else if (obj is Component c) {
                c.owner.components.Remove(c);
            }
            obj.destroyed = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Method(Type type, string name, int parameters) {
            var key = (type, name, parameters);
            if (!methods.TryGetValue(key, out MethodInfo method)) {
                for (Type t = type; t != null && method == null; t = t.BaseType) {
                    method = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[key] = method;
            }
            return method;
        }

        // Calls a message by name on one behaviour, private ones too; an IEnumerator result runs
        // as a coroutine and an exception is printed.
        static void Call(MonoBehaviour b, string message, params object[] args) {
            MethodInfo method = Method(b.GetType(), message, args.Length);
            if (method == null) return;
            try {
                if (method.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            } catch (TargetInvocationException e) {
                Print("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void Send(GameObject go, string message, params object[] args) {
            foreach (Component c in go.components.ToList()) {
                if (c is MonoBehaviour b && !b.destroyed) Call(b, message, args);
            }
        }
    }
}
