// Stand-in for the Unity engine's player loop, which can't be had here: the host loads a scene and
// runs it a frame at a time. Each frame runs Start once before a behaviour's first Update, sends
// OnTriggerEnter2D where colliders start touching, then Update, the due Invokes and Destroys and a
// pending scene load. Messages are found by name, private ones included.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string activeScene = "", pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes =
            new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static float time;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action setup) => scenes[name] = setup;

        // Empties the scene, pending Invokes and Destroys included, and sets it up afresh.
        public static void LoadScene(string name)
        {
            objects.ToList().ForEach(Remove);
            destroys.Clear();
            invokes.Clear();
            activeScene = name;
            scenes[name]();
        }

        // The key is down for the next frame only.
        public static void Press(KeyCode key) => keysDown.Add(key);

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Touch();
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => b.started)) Send(behaviour, "Update");
            foreach (var due in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(due);
                if (due.behaviour.gameObject.inPlay) Send(due.behaviour, due.method);
            }
            foreach (var due in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(due);
                Remove(due.obj);
            }
            keysDown.Clear();
            if (pendingScene != null) LoadScene(pendingScene);
            pendingScene = null;
        }

        // Runs a method as Unity runs a script's: an exception is printed and play goes on.
        public static void Call(Component target, MethodInfo method, params object[] args)
        {
            try { method.Invoke(target, args); }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Console.WriteLine(e.GetType().FullName + ": " + e.Message);
            }
        }

        internal static void Destroy(GameObject obj, float t) => destroys.Add((obj, time + t));

        internal static void Invoke(MonoBehaviour behaviour, string method, float t) =>
            invokes.Add((behaviour, method, time + t));

        // The components of that type on the objects that are active in play.
        static List<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Send(Component target, string message, params object[] args)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Call(target, method, args);
        }

        // Each start of a contact sends OnTriggerEnter2D(the other collider) to both objects' behaviours.
        static void Touch()
        {
            var colliders = Active<Collider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x;
                    float dy = a.transform.position.y - b.transform.position.y;
                    float reach = a.radius + b.radius;
                    if (dx * dx + dy * dy > reach * reach) continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnTriggerEnter2D", b);
                    foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnTriggerEnter2D", a);
                }
            }
            contacts = touching;
        }

        static void Remove(GameObject obj)
        {
            if (!obj.inPlay) return;
            obj.inPlay = false;
            objects.Remove(obj);
            foreach (var source in obj.components.OfType<AudioSource>()) source.Stop();
        }
    }
}
