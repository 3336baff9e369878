// Stand-in for Unity's components and assets (not Unity's code), with only the members this
// project calls. No renderer and no physics beyond a Rigidbody moving by its velocity.
using System;
using System.IO;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string stateName;
        /// <summary>
        /// Only records the name, and no animation state changes, unlike Unity.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { this.stateName = stateName; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true after this, where Unity clears it once the clip ends.
            isPlaying = true;
            Debug.Log("sound " + clip?.name);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture2D mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Looked up by object name, where Unity uses the MainCamera tag and gives null without
        /// one.
        /// </summary>
        public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }
    }

    public class Collider : Component { }

    public class Rigidbody : MonoBehaviour
    {
        public Vector3 velocity;

        // One physics step of a force on a mass of 1.
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }

        /// <summary>
        /// No gravity or collisions act here, unlike a default Unity Rigidbody.
        /// </summary>
        void Update() { transform.position = transform.position + velocity * Time.deltaTime; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class QualitySettings
    {
        public static int level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("vibrate"); }
    }

    public static class Application
    {
        // A folder under the system's temp folder (TMPDIR).
        public static string temporaryCachePath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DartGame")).FullName; }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }
}
