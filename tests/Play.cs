using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the example's scene and plays its first frame, as the start does.
public abstract class Play
{
    protected Play()
    {
        Scene.Build();
        Engine.Frame();
    }

    protected static GameObject O(string name) { return GameObject.Find(name); }
    protected static Transform At(string name) { return O(name).transform; }
    protected static Vector3 Velocity(string name) { return O(name).GetComponent<Rigidbody>().velocity; }

    protected static void Frames(int n, params KeyCode[] keys)
    {
        for (int i = 0; i < n; i++) Engine.Frame(keys);
    }

    // Held for a frame, then let go.
    protected static void Tap(KeyCode key)
    {
        Engine.Frame(key);
        Engine.Frame();
    }

    // How often an output line said this, whatever the frame.
    protected static int Said(string what) { return Engine.output.Count(l => l.Substring(l.IndexOf(' ') + 1) == what); }

    protected static void Set(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
    }

    // The scene's time limit runs out on the next frame.
    protected static void EndTime()
    {
        Set(O("Timer").GetComponent<Timer>(), "limit", 0f);
        Engine.Frame();
    }
}
