// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, each doing
// its small real work. The host (example/) sets Input, Screen, Time and the UI under the pointer
// for each frame, and calls Start and Update.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // Equals stays reference equality
    public class Object
    {
        internal bool _destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object x, Object y) => (x is null || x._destroyed) ? (y is null || y._destroyed) : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object obj) => obj != null;

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here, and at once. A component passed in is left as
            // it is, whereas Unity removes it, and Unity delays all destruction to the end of the
            // current frame.
            if (obj is GameObject go && !go._destroyed)
            {
                go._destroyed = true;
                GameObject._scene.Remove(go);
                foreach (var item in go._components)
                {
                    item._destroyed = true;
                }
                foreach (var child in GameObject._scene.ToArray())
                {
                    if (ReferenceEquals(child.transform.parent, go.transform))
                    {
                        Destroy(child);
                    }
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Inactive objects are searched too, unlike Unity's FindObjectOfType, which skips
            // them.
            foreach (var go in GameObject._scene)
            {
                T t = go.GetComponent<T>();
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every live object, in creation order: what the editor's hierarchy lists.</summary>
        public static readonly List<GameObject> _scene = new List<GameObject>();
        public readonly List<Component> _components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            _scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name) => _scene.Find(go => go.activeSelf && go.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => _scene.Find(go => go.activeSelf && go.tag == tag);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            _components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)_components.Find(c => c is T);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Transform parent;
        public void SetParent(Transform p) => parent = p;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    /// <summary>Blank placeholder art: the game's sprites are not shipped.</summary>
    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Text assets are read from the Resources folder beside the build; art loads as a blank placeholder.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (typeof(T) != typeof(TextAsset))
            {
                // Any non-text type gives a new blank object even when no asset exists at the
                // path, where Unity gives null.
                return new T();
            }
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset { text = File.ReadAllText(files[0]) } as T;
        }
    }

    public static class Application
    {
        static string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GL_Runner");

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_path); return _path; }
            // Unity's persistentDataPath is read-only; this stub adds a setter.
            set { _path = value; }
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool _mouseButtonDown;
        public static Touch[] _touches = new Touch[0];
        public static float _mouseX;

        /// <summary>
        /// Only button 0 can read as pressed in this stub, whereas Unity also reports the other
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && _mouseButtonDown;
        public static int touchCount => _touches.Length;
        public static Touch GetTouch(int index) => _touches[index];
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? _mouseX : 0;
    }

    public static class Screen
    {
        public static int width;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();
        /// <summary>From min included to max excluded.</summary>
        public static int Range(int min, int max) => _random.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }
}

namespace UnityEngine.UI
{
    // Dz_SlideAnim names this namespace; none of its members are called.
    internal static class Anchor
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>The UI object a touch has landed on, set by the host; null when none.</summary>
        public GameObject _pointerOver;

        /// <summary>
        /// The pointerId argument is ignored here; a UI object set by the host counts for every
        /// pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => _pointerOver;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            if (_pointerOver)
            {
                raycastResults.Add(new RaycastResult { gameObject = _pointerOver });
            }
        }
    }

    public class PointerEventData
    {
        public Vector3 position;
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
