// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the
// start call. Objects and components, an orthographic camera, a box raycast, input delivered by the
// host, PlayerPrefs in memory, image files read with StbImageSharp. PlayerLoop runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Removal happens at once here. Unity defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) PlayerLoop.Remove(go);
            else if (o is Component c && c.gameObject.components.Remove(c)) c.destroyed = true;
            else if (o is Texture) o.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is sent here. Unity sends them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) PlayerLoop.Call(behaviour, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>By name, or by a path "a/b" of names up the parents; active objects only.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return PlayerLoop.objects.FirstOrDefault(go => go.activeInHierarchy && Matches(go.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i) =>
            i < 0 || t != null && t.name == path[i] && Matches(t.parent, path, i - 1);

        /// <summary>Calls the method on each MonoBehaviour of this object, as a coroutine when it is one.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= PlayerLoop.Call(behaviour, methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        /// <summary>A direct child by name, active or not.</summary>
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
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

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    public struct Quaternion
    {
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    /// <summary>Orthographic, looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// This stub takes the first active object with any Camera and ignores tags and enabled.
        /// Unity's Camera.main wants an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => PlayerLoop.objects.Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            transform.position.x + (p.x / Screen.width * 2 - 1) * HalfWidth,
            transform.position.y + (p.y / Screen.height * 2 - 1) * orthographicSize,
            transform.position.z + p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            ((p.x - transform.position.x) / HalfWidth + 1) / 2 * Screen.width,
            ((p.y - transform.position.y) / orthographicSize + 1) / 2 * Screen.height,
            p.z - transform.position.z);

        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable fields so the host can resize. In Unity they are read-only
        /// properties.
        /// </summary>
        public static int width, height;
    }

    /// <summary>The host presses and releases; each is seen in the next frame only.</summary>
    public static class Input
    {
        static int downFrame = -1, upFrame = -1;

        public static bool multiTouchEnabled;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == PlayerLoop.frameCount;

        public static bool GetMouseButtonUp(int button) => button == 0 && upFrame == PlayerLoop.frameCount;

        public static void Press(Vector3 at)
        {
            mousePosition = at;
            downFrame = PlayerLoop.frameCount + 1;
        }

        public static void Release(Vector3 at)
        {
            mousePosition = at;
            upFrame = PlayerLoop.frameCount + 1;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object whose box holds the ray's x and y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // Only the ray's origin is tested, against a box built from each collider's position
            // and scale, and the lowest z wins. Unity casts along the ray's direction against the
            // collider's real shape.
            Collider hit = PlayerLoop.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider>())
                .Where(collider => collider != null && collider.enabled && Holds(collider.transform, ray.origin))
                .OrderBy(collider => collider.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = hit?.transform };
            return hit != null;
        }

        static bool Holds(Transform box, Vector3 p) =>
            Math.Abs(p.x - box.position.x) <= box.localScale.x / 2 && Math.Abs(p.y - box.position.y) <= box.localScale.y / 2;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live in memory only and are lost on exit. Unity saves them to disk.
        /// </summary>
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isWebPlayer, isEditor;

        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadLevel(string name) => PlayerLoop.levelToLoad = name;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public string sortingLayerName = "Default";
        public int sortingOrder;

        /// <summary>
        /// The size here is the local scale. Unity gives the world-space box of what is drawn.
        /// </summary>
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public enum TextureFormat { ARGB32 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Uploads to the graphics card, which there is none of here.</summary>
        public void Apply()
        {
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound device here: playing is said on standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void PlayDelayed(float delay)
        {
            Console.WriteLine("[audio] " + clip?.name + " after " + delay + " s");
            isPlaying = true;
        }
    }

    /// <summary>Reads "file:///" + path at once; error is set when it can't be read or isn't an image.</summary>
    public class WWW : IDisposable
    {
        public string error;
        public Texture2D texture;

        /// <summary>
        /// Reads the file at once, inside the constructor, and takes only the image size. Unity's
        /// WWW loads in the background.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                using (FileStream file = File.OpenRead(url.Replace("file:///", "")))
                {
                    ImageInfo? image = ImageInfo.FromStream(file);
                    if (image == null) error = "not an image: " + url;
                    else texture = new Texture2D(image.Value.Width, image.Value.Height, TextureFormat.ARGB32, false);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Copies only the width and height, and no pixels, unlike Unity.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            tex.width = texture.width;
            tex.height = texture.height;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Resources/path.png beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            WWW file = new WWW(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
            if (file.error != null) return null;
            file.texture.name = Path.GetFileName(path);
            return file.texture;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
