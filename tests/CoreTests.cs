/*
 * Checks that a profile written by hand under the current-profile key loads, saves and reloads
 * with its level stats intact. It also checks that a save cut short is dropped whole, and how the
 * stream reader behaves when its buffer ends early. Each test points PlayerPrefs at a new temp
 * file, so no saved data carries over from another test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void ProfileSavesAndLoadsThroughPlayerPrefs()
    {
        // A new prefs file holds no save, so the load finds nothing and firstTimeFirstLevel stays
        // true.
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
        Profile.init();
        Profile.tryLoadSave();
        Assert.True(Profile.firstTimeFirstLevel);

        // The save is built in the layout the loader reads: false, 1, 1, then one LevelStat,
        // stored as Base64 under SAVE_KEY_CURPRO.
        var w = new LittleStreamWriter();
        w.Write(false); w.Write(1); w.Write(1);
        new LevelStat { name = "Spiral1", completed = true, star_got = true, best_steps = 7 }.save(w);
        PlayerPrefs.SetString(Profile.SAVE_KEY_CURPRO, Convert.ToBase64String(w.getBytes()));
        Profile.init();
        Profile.tryLoadSave();
        Profile.firstTimeFirstLevel = false;
        // saveNow writes the loaded profile back with the cleared flag, so the reload below reads
        // Profile's own output rather than the hand-built bytes.
        Profile.saveNow();

        Profile.init();
        Profile.tryLoadSave();
        var back = Profile.getCurProfile().getLevelStat("Spiral1");
        Assert.True(back.completed && back.star_got);
        Assert.Equal(7, back.best_steps);
        Assert.Equal(1, Profile.getCurProfile().totalPuzzleSolved);
        Assert.False(Profile.getCurProfile().freshNew || Profile.firstTimeFirstLevel);
    }

    [Fact]
    public void SaveCutShortGivesFreshProfile()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
        var w = new LittleStreamWriter();
        w.Write(false); w.Write(3); w.Write(2);
        new LevelStat { name = "A", completed = true }.save(w);
        var bytes = w.getBytes();
        // Dropping the last two bytes ends the save inside the level stat, and the loader then
        // keeps nothing of it, not even the header values.
        PlayerPrefs.SetString(Profile.SAVE_KEY_CURPRO, Convert.ToBase64String(bytes, 0, bytes.Length - 2));
        Profile.init();
        Profile.tryLoadSave();
        Assert.True(Profile.getCurProfile().freshNew);
        Assert.Equal(0, Profile.getCurProfile().totalPuzzleSolved);
        Assert.Null(Profile.getCurProfile().getLevelStat("A"));
    }

    [Fact]
    public void ReaderFailsPastTheEndWithoutMoving()
    {
        var w = new LittleStreamWriter();
        w.Write(true);
        w.Write("ab");
        var bytes = w.getBytes();
        // One byte is cut from the end, so the string "ab" can no longer be read in full.
        Array.Resize(ref bytes, bytes.Length - 1);
        var r = new LittleStreamReader(ref bytes);
        bool b;
        Assert.True(r.Read(out b) && b);
        string s;
        // A failed read gives the default value ("" here, 0 for the int) and leaves the cursor at
        // 5 both times.
        Assert.False(r.Read(out s));
        Assert.Equal("", s);
        Assert.Equal(5, r.cursor);
        int i;
        Assert.False(r.Read(out i));
        Assert.Equal(0, i);
        Assert.Equal(5, r.cursor);
    }
}
