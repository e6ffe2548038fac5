// Stand-in for Unity's components and services: only the members that the game's scripts call,
// and the names the example gives its placeholders. Nothing is drawn or heard: what would be
// seen or heard is an output line of Engine, and physics is Engine's plain step.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public enum RigidbodyConstraints { None }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Animator : Behaviour
    {
        string state;

        // Reported when the state changes, not each time the same state is asked for.
        public void Play(string stateName)
        {
            if (state == stateName) return;
            state = stateName;
            Engine.Print("animation " + gameObject.name + " " + stateName);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { if (clip != null) Engine.Print("sound " + clip.name); }
        public void PlayOneShot(AudioClip clip) { Engine.Print("sound " + clip.name); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Engine.objects.FirstOrDefault(o => o.CompareTag("MainCamera") && o.activeInHierarchy)?.GetComponent<Camera>(); }
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        // A blank placeholder one unit square.
        public Sprite(string name) { this.name = name; bounds.size = new Vector3(1, 1, 0); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public void Play() { Engine.Print("particles " + gameObject.name + " play"); }
        public void Stop() { Engine.Print("particles " + gameObject.name + " stop"); }
    }

    public class Canvas : Behaviour
    {
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log " + message); }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Engine.assets.TryGetValue(path, out Object asset);
            return asset;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        // One frame is a sixtieth of a second, scaled.
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space, Return, Escape, A, D, Q, S, W, X, Y, Z }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }

        // Held last frame and let go this frame.
        public static bool GetKeyUp(KeyCode key) { return Engine.lastKeys.Contains(key) && !Engine.keys.Contains(key); }

        // There is no mouse or stick: every axis rests at 0.
        public static float GetAxis(string axisName) { return 0f; }
    }

    public class AsyncOperation
    {
        internal string sceneName;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
