// Stand-in for the Unity engine, which can't be had here: only the UnityEngine members that src/
// calls, and what the example needs to set a scene up. The frame loop is in Engine.cs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Puts an active copy of the original, its components and their field values, into play.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f) => Engine.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inPlay = true;

        // Made in play; a prefab is one that the scene keeps inactive.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public void SetActive(bool value) => activeSelf = value;

        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Transform parent { get; set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        // Finds the file of that name, any extension, in the Resources folder beside the program.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
            return found ? new T { name = path } : null;
        }
    }

    public class AudioClip : Object { }

    // Prints what it plays instead of playing it.
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void PlayOneShot(AudioClip clip) => Print("PlayOneShot", clip);
        public void Play() => Print("Play", clip);
        public void Pause() => Print("Pause", clip);
        public void UnPause() => Print("UnPause", clip);

        // The engine's part: the music stops when its object leaves play.
        internal void Stop()
        {
            if (clip != null) Print("Stop", clip);
        }

        static void Print(string action, AudioClip clip) =>
            System.Console.WriteLine("audio: " + action + " " + (clip == null ? "(null clip)" : clip.name));
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            System.Console.WriteLine("animator " + gameObject.name + ": " + name + " = " + value);
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Collider2D : Component
    {
        // The stand-in's reach: two colliders touch when their centres are no farther apart than
        // their radii added up.
        public float radius = 0.5f;
    }

    public static class Application
    {
        public static void OpenURL(string url) => System.Console.WriteLine("OpenURL: " + url);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Loaded at the end of the frame, by the setup that the host registered under that name.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
