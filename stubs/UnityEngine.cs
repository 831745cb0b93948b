// Stand-in for the Unity engine, which can't be had here: only the members that the scripts
// and the example call. Nothing renders, no sound plays and no frames run by themselves;
// example/Program.cs plays the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal float destroyAt = float.PositiveInfinity;

        /// <summary>
        /// Only records when the object counts as gone, so Find starts skipping it once Time.time
        /// reaches that moment. In Unity the object itself is destroyed after the delay.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            obj.destroyAt = Time.time + t;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Transform parent;
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string name;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            all.Add(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject obj in all)
                for (Transform t = obj.transform; t != null; t = t.parent)
                    if (t.gameObject == this)
                        obj.active = state;
        }

        // Active and not destroyed, nor under an object that is not.
        private bool Alive()
        {
            return active && Time.time < destroyAt && (transform.parent == null || transform.parent.gameObject.Alive());
        }

        // A name, or a path of names such as "GUI/Points" that ends at this object.
        private bool Matches(string[] path, int last)
        {
            return name == path[last] && (last == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, last - 1));
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.Find(obj => obj.Alive() && obj.Matches(path, path.Length - 1));
        }
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public float pitch;
        public float volume;
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// Only sets the flag. Nothing is heard, and isPlaying stays true here, whereas in Unity it
        /// turns false when a clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
}
