// Stands in for the Unity engine, which can't be had here: the one loaded scene with its objects and components,
// the frame loop, and the devices (one camera, a compass), with only what src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        /// <summary>
        /// The arguments are dropped in this stub, unlike Unity, whose Vector2 keeps x and y.
        /// </summary>
        public Vector2(float x, float y)
        {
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

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The angles are kept as given, so a z of -90 reads back as -90; Unity gives eulerAngles
        /// between 0 and 360, where it reads 270.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
    }

    public class GameObject
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private readonly string name;
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviours.ForEach(b => b.Call("Update"));
        }

        public static void Unload()
        {
            Behaviours().ForEach(b => b.Call("OnDestroy"));
            scene.Clear();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }
    }

    public class Component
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
        internal bool started;

        /// <summary>
        /// The body is empty here, unlike Unity, which destroys the object.
        /// </summary>
        public static void Destroy(object obj)
        {
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Texture
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixels(Color[] colors)
        {
            pixels = colors;
        }

        public void Apply()
        {
        }

        public Color[] GetPixels()
        {
            return pixels;
        }
    }

    public class Sprite
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Rect and pivot are ignored in this stub, unlike Unity, which cuts the sprite from
            // the rect.
            return new Sprite { texture = texture };
        }
    }

    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        public static readonly WebCamDevice[] devices = { new WebCamDevice { name = "Camera" } };
        public static Color seen;
        public readonly string deviceName;
        public bool isPlaying;

        public WebCamTexture() : this(devices[0].name)
        {
        }

        public WebCamTexture(string deviceName)
        {
            this.deviceName = deviceName;
            width = 640;
            height = 480;
        }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("camera on: " + deviceName);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("camera off: " + deviceName);
        }

        public Color[] GetPixels()
        {
            return Enumerable.Repeat(seen, width * height).ToArray();
        }
    }

    public class LocationService
    {
        /// <summary>
        /// The body is empty in this stub, unlike Unity, where it starts location updates.
        /// </summary>
        public void Start()
        {
        }
    }

    public class Compass
    {
        public bool enabled;
        public float trueHeading;
    }

    public static class Input
    {
        public static readonly LocationService location = new LocationService();
        public static readonly Compass compass = new Compass();
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int seed
        {
            set { random = new System.Random(value); }
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static string levelToLoad;
        public static bool quitCalled;

        /// <summary>
        /// This stub only records the name, and Program.Act loads the scene after the action; in
        /// Unity the call loads the level itself.
        /// </summary>
        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static void Quit()
        {
            quitCalled = true;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
