// Stand-in for the Unity engine, with the members this game calls: what a player would see change prints as a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null check here; Unity also makes a destroyed object test false.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                Console.WriteLine(name + (value ? " shown" : " hidden"));
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Finds inactive objects too, unlike Unity's GameObject.Find, which returns only active
        /// ones.
        /// </summary>
        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Waits real time on a new thread and ignores Time.timeScale, unlike Unity, which runs the
        /// call on the main thread after scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            new Thread(() =>
            {
                Thread.Sleep((int)(time * 1000));
                lock (typeof(MonoBehaviour))
                {
                    if (GameObject.scene.Contains(gameObject))
                    {
                        method.Invoke(this, null);
                    }
                }
            }).Start();
        }
    }

    public class Transform : Component
    {
        Vector3 position;

        public Vector3 localPosition
        {
            get { return position; }
            set
            {
                position = value;
                Console.WriteLine(gameObject.name + " moves to " + value);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z})");
        }
    }

    public class Animation : Component
    {
        public void CrossFade(string animation)
        {
            Console.WriteLine(gameObject.name + " plays " + animation);
        }
    }

    public class Camera : Component
    {
        public static Camera main;
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        float level;

        public float volume
        {
            get { return level; }
            set
            {
                level = value;
                Console.WriteLine(gameObject.name + " volume " + value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class SystemInfo
    {
        public static string operatingSystem = Environment.OSVersion.VersionString;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opens URL: " + url);
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs()
        {
            if (prefs == null)
            {
                prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return prefs;
        }

        public static int GetInt(string key)
        {
            return Prefs().TryGetValue(key, out string value) ? int.Parse(value) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs()[key] = value.ToString();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Prefs().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Prefs()[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            File.WriteAllLines(path, Prefs().Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string content;

        public string text
        {
            get { return content; }
            set
            {
                if (value != content)
                {
                    content = value;
                    Console.WriteLine(gameObject.name + ": " + value);
                }
            }
        }
    }

    public class Image : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                shown = value;
                Console.WriteLine(gameObject.name + " shows " + value.name);
            }
        }
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field: Unity's Slider clamps the value and raises onValueChanged, which this
        /// does not.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<string> sceneBuilder;

        /// <summary>
        /// Builds the scene and calls Start at once; Unity finishes the load on a later frame and
        /// calls Start before a script's first Update.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            Console.WriteLine("Scene " + sceneName + " loaded");
            sceneBuilder(sceneName);
            foreach (Component component in GameObject.scene.ToArray().SelectMany(g => g.components))
            {
                component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }
}
