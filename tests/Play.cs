using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A host scene in this process with a PlayerPrefs file of its own.
/// </summary>
public class Play
{
    public string prefs;

    public static Play Start(bool debug = false, bool useTaptap = false, string prefs = null)
    {
        var p = new Play();
        p.prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
        Host.Start(debug, p.prefs, useTaptap);
        return p;
    }

    public LevelBase Level { get { return Scene.lm.curLevelBase; } }

    public string Do(string cmd) { return Host.Do(cmd); }

    /// <summary>
    /// Loads and starts the named level, as the level select does.
    /// </summary>
    public void Load(string name)
    {
        var lm = Scene.lm;
        lm.curLevelBase.cleanUp();
        lm.loadLevel(lm.levelObjects.FindIndex(l => l.name == name));
        lm.curLevelBase.startLevel();
        Host.Seconds(1);
    }

    public void Answer()
    {
        foreach (var c in Level.cur_solution) Do("press " + (c - '0' + 1));
    }
}
