// The start: builds the game scene and plays it from standard input, one line a frame.
// A line holds KeyCode names held that frame ("LeftArrow Z"), contacts "A>B" and messages
// "A.Method" delivered before the frame, and may start with a number that repeats it.
// It prints the output lines as they happen, then the objects whose state changed and one line
// of game state. The game quitting (output line "quit") ends it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        var shown = new Dictionary<GameObject, string>();
        int printed = 0;
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int times = 1;
            if (words.Count > 0 && int.TryParse(words[0], out times)) words.RemoveAt(0);
            else times = 1;
            for (int i = 0; i < times && !Engine.quit; i++)
            {
                var keys = new List<KeyCode>();
                foreach (string word in words)
                {
                    string[] parts = word.Split('>', '.');
                    GameObject first = GameObject.Find(parts[0]), second = parts.Length > 1 ? GameObject.Find(parts[1]) : null;
                    if (parts.Length == 1 && Enum.TryParse(word, out KeyCode key)) keys.Add(key);
                    else if (parts.Length == 1) Console.WriteLine("no such key " + word);
                    else if (first == null || (word.Contains('>') && second == null)) Console.WriteLine("no such object in " + word);
                    else if (word.Contains('>')) Engine.Contact(first, second);
                    else first.SendMessage(parts[1]);
                }
                Engine.Frame(keys.ToArray());
                for (; printed < Engine.output.Count; printed++) Console.WriteLine(Engine.output[printed]);
            }
            foreach (GameObject o in Engine.objects)
            {
                string state = Engine.Describe(o);
                if (!shown.TryGetValue(o, out string before) || before != state) Console.WriteLine("  " + o.name + ": " + state);
                shown[o] = state;
            }
            Console.WriteLine("  " + Scene.State());
        }
    }
}
