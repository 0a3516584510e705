/*
 * Drives the game without a window, one command at a time. Start resets the engine, points player
 * prefs at a file, builds the scene while it is inactive, then activates it and runs frames until
 * the start sequence is done. Do splits a command into words and acts through the level manager's
 * three buttons, a simulated key or a named UI button, then advances time at 60 frames per
 * simulated second. Status reads the current level and each visible panel into one line. Every
 * method reads the static Scene.lm, so Start must run before Do or Status.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the scene: the start sequence, then one command at a time, each followed by a status line
/// of what the screen shows.
/// </summary>
public static class Host
{
    /// <summary>
    /// Frames per simulated second; Seconds multiplies by this, so 1.5 s is 90 frames.
    /// </summary>
    public const int FPS = 60;

    /// <summary>
    /// Builds a fresh scene and lets the logo and start sequence play out; with useTaptap the game
    /// waits behind the lock panel instead.
    /// </summary>
    public static void Start(bool debug, string prefsPath, bool useTaptap = false)
    {
        Engine.Reset();
        // A null path leaves the prefs file as it was.
        if (prefsPath != null) PlayerPrefs.filePath = prefsPath;
        var root = Scene.Build(debug);
        // Set before the root is activated, so the level manager's startup already sees it.
        if (useTaptap) Scene.lm.useTaptap = true;
        root.SetActive(true);
        // 600 frames, enough for the logo and start sequence to finish.
        Seconds(10);
    }

    public static void Seconds(float s)
    {
        // Rounds to the nearest frame: 0.5 s gives 30 frames, 0.005 s gives 0.3, which rounds to
        // 0.
        Engine.RunFrames(Mathf.RoundToInt(s * FPS));
    }

    /// <summary>
    /// Runs one command and gives the status line, or an error line for a command it does not know.
    /// </summary>
    public static string Do(string line)
    {
        // Runs of spaces collapse, so "press  2" works; a blank line runs no frames and only
        // reports.
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return Status();
        try
        {
            switch (w[0])
            {
                case "press":
                    // Buttons are numbered from 1 by the user, so "press 1" is btns[0]; a number
                    // outside 1..3 throws ArgumentOutOfRangeException, which the filter below
                    // catches as an ArgumentException.
                    var b = Scene.lm.btns[int.Parse(w[1]) - 1];
                    b.OnMouseDown();
                    // The button stays down 3 frames, then 60 frames let the result settle.
                    Engine.RunFrames(3);
                    b.OnMouseUp();
                    Seconds(1);
                    break;
                case "hold":
                    var h = Scene.lm.btns[int.Parse(w[1]) - 1];
                    h.OnMouseDown();
                    // The hold length is read in the invariant culture, so "0.5" parses the same
                    // under any locale.
                    Seconds(float.Parse(w[2], CultureInfo.InvariantCulture));
                    h.OnMouseUp();
                    Engine.RunFrames(3);
                    break;
                case "wait":
                    Seconds(float.Parse(w[1], CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, giving "bad
                    // command"; the key is held for exactly one frame.
                    var k = Enum.Parse<KeyCode>(w[1]);
                    Input.SetKey(k, true);
                    Engine.RunFrames(1);
                    Input.SetKey(k, false);
                    Seconds(0.5f);
                    break;
                case "click":
                    var btn = Find(w[1]);
                    // Returns before any frames run, so a missing or hidden button leaves the game
                    // as it was.
                    if (btn == null) return "no button " + w[1] + " on screen";
                    btn.onClick.Invoke();
                    Seconds(1);
                    break;
                default:
                    return "unknown command: " + w[0];
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Covers a missing word (IndexOutOfRangeException), an unparsable number and an
            // out-of-range button; any other exception still propagates.
            return "bad command: " + line;
        }
        return Status();
    }

    /// <summary>
    /// The named button, if it is on screen: the scene's own, or a level entry of the level select.
    /// </summary>
    static Button Find(string name)
    {
        Button b;
        // The scene's named buttons are checked first; the level-select grid is searched only when
        // the name is not among them.
        if (!Scene.buttons.TryGetValue(name, out b))
        {
            var grid = Scene.lm.uiStuff.panel_levelSel.grid;
            // If several grid entries share a name, the last one wins.
            for (int i = 0; i < grid.childCount; i++)
                if (grid.GetChild(i).name == name) b = grid.GetChild(i).GetComponent<Button>();
        }
        // A button inside an inactive panel counts as not on screen, so "click" cannot reach
        // hidden UI.
        if (b == null || !b.gameObject.activeInHierarchy) return null;
        return b;
    }

    public static string Status()
    {
        var lm = Scene.lm;
        var ui = lm.uiStuff;
        var lb = lm.curLevelBase;
        // The level index is 0-based internally and shown 1-based; the name is the level's class
        // name, which Scene.Level gives its object.
        string s = "level " + (lm.curLevelInd + 1) + " " + lb.name + " | lights ";
        // Reads the first three lights: on is "o", off is ".", so on, off, on prints "o.o".
        for (int i = 0; i < 3; i++) s += lb.lights[i] ? "o" : ".";
        s += " | steps " + ui.txt_curstep.text + " star " + ui.txt_star.text;
        if (ui.group_best.gameObject.activeSelf) s += " best " + ui.txt_best.text;
        // Only levels whose content carries an RPSScript report a hand, and only while it waits
        // for an answer.
        var rps = lb.dynamicContent != null ? lb.dynamicContent.GetComponent<RPSScript>() : null;
        if (rps != null && rps.readyForAnswer) s += " | hand " + rps.shownHand;
        if (lb.levelCompleted) s += " | complete";
        if (lm.panel_lock.gameObject.activeSelf) s += " | lock " + lm.panel_lock.txt_state.text;
        if (ui.panel_logo.gameObject.activeSelf) s += " | logo";
        if (ui.panel_levelSel.gameObject.activeSelf)
        {
            s += " | level select";
            var grid = ui.panel_levelSel.grid;
            // Each level entry's MulSp index picks one character of "x-+*", so curInd 2 prints
            // "+"; an index outside 0..3 would throw.
            for (int i = 0; i < grid.childCount; i++)
                s += " " + "x-+*"[grid.GetChild(i).GetComponent<MulSp>().curInd];
        }
        if (ui.panel_option.gameObject.activeSelf) s += " | option";
        if (ui.panel_note.gameObject.activeSelf)
        {
            s += " | note " + ui.panel_note.txt_title.text;
            var ans = ui.panel_note.panel_answer;
            if (ans.gameObject.activeSelf)
            {
                s += " answer ";
                // Each active MulSp child adds its 1-based index, so indexes 0 then 2 print "13".
                for (int i = 0; i < ans.transform.childCount; i++)
                {
                    var m = ans.transform.GetChild(i).GetComponent<MulSp>();
                    if (m != null && m.gameObject.activeSelf) s += m.curInd + 1;
                }
            }
        }
        // Both covers count only while visible with alpha above 0, so a fully faded cover stays
        // out of the line.
        if (ui.winningCover.gameObject.activeSelf && ui.winningCover.canGroup.alpha > 0)
            s += " | passed level " + ui.winningCover.txt_level.text + (ui.winningCover.go_star.activeSelf ? " with star" : "");
        if (ui.finalCover.gameObject.activeSelf && ui.finalCover.canGroup.alpha > 0) s += " | all levels complete";
        // Appended whenever the level manager has taken away player control, for example during a
        // transition.
        if (!lm.playerControl) s += " | input closed";
        return s;
    }
}
