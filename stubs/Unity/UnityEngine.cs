// Stand-in for the Unity engine (UnityEngine): only the members that the game scripts and the example call.
// Not the engine: no scenes, no frames; AddComponent runs Awake, OnEnable and Start at once.
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Component
        {
            // Unity copies the whole GameObject, Transform values included. Here only the
            // component is shallow-copied onto a new GameObject with a default, unparented
            // Transform, and no Awake runs.
            T copy = (T)original.MemberwiseClone();
            copy.gameObject = new GameObject(original.gameObject.name + "(Clone)");
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (string message in new[] { "Awake", "OnEnable", "Start" })
            {
                typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine to its end.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Yielded values are ignored, so waits take no time. Unity instead returns a Coroutine
            // and resumes it over frames.
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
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
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string version { get { return Assembly.GetEntryAssembly()?.GetName().Version?.ToString(); } }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the machine name, not Unity's per-device identifier.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Resources
    {
        /// <summary>Assets/Resources/path.* beside the running binaries: a TextAsset with its text or a Sprite; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is TextAsset textAsset)
            {
                textAsset.text = File.ReadAllText(files[0]);
            }
            return asset;
        }
    }
}
