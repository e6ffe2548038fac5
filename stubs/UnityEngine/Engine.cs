// Not Unity API: the stand-in's own driver, doing the engine's part around the scripts. It runs a
// frame, delivers a contact between two objects, keeps the output lines (what would be seen or
// heard, "FRAME what"), describes an object's visible state, and resets everything for a test.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> output = new List<string>();
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        // The frame running now, or the next one between frames.
        public static int frame;
        public static bool quit;

        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneName;

        public static void Reset(string scene)
        {
            objects.Clear();
            output.Clear();
            assets.Clear();
            coroutines.Clear();
            loads.Clear();
            destroyed.Clear();
            keys.Clear();
            lastKeys.Clear();
            frame = 1;
            quit = false;
            sceneName = scene;
            Time.timeScale = 1f;
            Random.generator = new System.Random(0);
        }

        internal static void Print(string what) { output.Add(frame + " " + what); }

        // One frame with these keys held.
        public static void Frame(params KeyCode[] held)
        {
            lastKeys = keys;
            keys = new HashSet<KeyCode>(held);
            StartNew();
            List<IEnumerator> running = coroutines.ToList();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update");
            foreach (IEnumerator routine in running)
                if (!routine.MoveNext()) coroutines.Remove(routine);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "LateUpdate");
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
            {
                Rigidbody body = o.GetComponent<Rigidbody>();
                if (body != null) o.transform.position += body.velocity * Time.deltaTime;
            }
            foreach (AsyncOperation load in loads.ToList())
            {
                // Progress stops at 0.9 for a step before the load completes, as the engine's does.
                if (load.progress < 0.9f)
                {
                    load.progress = System.Math.Min(0.9f, load.progress + 0.3f);
                    continue;
                }
                load.isDone = true;
                loads.Remove(load);
                sceneName = load.sceneName;
                Print("scene " + load.sceneName);
            }
            foreach (GameObject o in destroyed)
            {
                o.transform.parent = null;
                Remove(o);
                Print("destroy " + o.name);
            }
            destroyed.Clear();
            frame++;
        }

        // Both objects need an enabled collider; a trigger on either side makes it a trigger contact.
        public static void Contact(GameObject a, GameObject b)
        {
            StartNew();
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            if (ca.isTrigger || cb.isTrigger)
            {
                a.SendMessage("OnTriggerEnter", cb);
                b.SendMessage("OnTriggerEnter", ca);
                return;
            }
            foreach (string message in new[] { "OnCollisionEnter", "OnCollisionStay" })
            {
                a.SendMessage(message, new Collision { gameObject = b });
                b.SendMessage(message, new Collision { gameObject = a });
            }
        }

        // What the object shows: where it is, how it moves, and what its camera or UI shows.
        public static string Describe(GameObject o)
        {
            if (!o.activeInHierarchy) return "inactive";
            string text = "at " + o.transform.position + " turned " + o.transform.eulerAngles;
            if (o.transform.localScale.ToString() != "(1.00, 1.00, 1.00)") text += " scale " + o.transform.localScale;
            foreach (Component c in o.components)
            {
                if (c is Rigidbody body) text += " moving " + body.velocity;
                if (c is Camera camera) text += " fov " + Number(camera.fieldOfView);
                if (c is Image image) text += " image " + (image.enabled ? "on" : "off") + (image.sprite != null ? " " + image.sprite.name : "") + " alpha " + Number(image.color.a);
                if (c is Canvas canvas) text += " canvas " + (canvas.enabled ? "on" : "off");
                if (c is Slider slider) text += " slider " + Number(slider.value);
            }
            return text;
        }

        public static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        internal static void Call(MonoBehaviour b, string methodName, object value = null)
        {
            MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        // Start runs once for each newly active and enabled script, before anything else reaches it.
        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Remove(child.gameObject);
        }
    }
}
