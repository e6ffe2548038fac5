// Stand-in for the Effekseer effect plug-in: it draws nothing. Each effect played is reported as
// the output line "effect NAME (x, y, z)", with its scale added when one is set.
using UnityEngine;

public static class EffekseerSystem
{
    // Effects are only named here, so there is nothing to load ahead.
    public static void LoadEffect(string name)
    {
    }

    public static EffekseerHandle PlayEffect(string name, Vector3 location)
    {
        Engine.Print("effect " + name + " " + location);
        return new EffekseerHandle { line = Engine.output.Count - 1 };
    }
}

public struct EffekseerHandle
{
    internal int line;

    public void SetScale(Vector3 scale) { Engine.output[line] += " scale " + scale; }
}
