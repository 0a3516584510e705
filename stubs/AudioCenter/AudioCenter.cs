// Stand-in for the AudioCenter audio plugin: no sound device here, so sounds get ids and playing
// one only logs it. Plain, only the members the game calls.
using System;
using System.Collections.Generic;

public class AudioCenter
{
    static List<string> files = new List<string>();

    /// <summary>Ids start at 1; the same file always gets the same id.</summary>
    public static int loadSound(string file)
    {
        if (!files.Contains(file)) files.Add(file);
        return files.IndexOf(file) + 1;
    }

    public static void playSound(int id)
    {
        Console.WriteLine("playSound: " + id + (id >= 1 && id <= files.Count ? " " + files[id - 1] : ""));
    }
}
