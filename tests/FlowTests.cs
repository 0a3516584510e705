/*
 * Drives the whole game through Host: start-up behind the logo, step counting, undo and restart,
 * the pass and final covers, level select, options, notes, the licence lock and the debug keys.
 * Most checks read the status line that each command returns, with fields such as "lights",
 * "steps", "star" and "best". Each Play.Start uses a new prefs file, and passing an earlier file
 * starts the game again on the same saved progress.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FlowTests
{
    [Fact]
    public void StartLoadsFirstOpenLevelAfterLogo()
    {
        // This test builds the scene itself rather than through Play.Start, so the engine is reset
        // first.
        Engine.Reset();
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
        var root = Scene.Build(false);
        root.SetActive(true);
        // After one second the logo is up, the player has no control and the buttons are still far
        // below the screen.
        Host.Seconds(1);
        Assert.Equal(0, Scene.lm.curLevelInd);
        Assert.True(Scene.lm.uiStuff.panel_logo.gameObject.activeSelf);
        Assert.False(Scene.lm.playerControl);
        Assert.True(Scene.lm.btns[0].transform.position.y < -10);
        // Nine more seconds end the logo, give control, bring the buttons up to y -4 and show the
        // game panel in full.
        Host.Seconds(9);
        Assert.False(Scene.lm.uiStuff.panel_logo.gameObject.activeSelf);
        Assert.True(Scene.lm.playerControl);
        Assert.Equal(-4, Scene.lm.btns[2].transform.position.y, 3);
        Assert.Equal(1f, Scene.lm.uiStuff.panel_game.alpha, 3);
    }

    [Fact]
    public void PressesCountStepsUndoAndRestart()
    {
        var p = Play.Start(debug: true);
        p.Load("SimpleDot0");
        // The third " |" field of the status line ends with the step count and the star mark.
        Assert.EndsWith("steps 01 star ??", p.Do("press 1").Split(" |")[2]);
        p.Do("press 3");
        Assert.Contains("lights o.o | steps 02", p.Do("wait 0"));
        Assert.Contains("lights o.. | steps 01", p.Do("click undo"));
        // Restart sets the steps back to 00, and an undo right after it keeps them at 00.
        Assert.Contains("lights ... | steps 00", p.Do("click restart"));
        Assert.Contains("lights ... | steps 00", p.Do("click undo"));
    }

    [Fact]
    public void WinShowsPassCoverSavesAndMovesOn()
    {
        var p = Play.Start();
        p.Do("press 1");
        p.Do("press 2");
        Assert.Contains("lights ooo", p.Do("press 3"));
        // Waiting one second brings up the pass cover, and the starred win is already in the
        // current profile.
        Assert.Contains("passed level 01 with star", p.Do("wait 1"));
        var stat = Profile.getCurProfile().getLevelStat("Tutorial1");
        Assert.True(stat.completed && stat.star_got);
        Assert.Contains("level 2 SimpleDot0 | lights ...", p.Do("click continue"));
        Assert.True(Scene.lm.playerControl);

        p.Do("press 1");
        p.Do("press 1");
        p.Do("press 2");
        p.Do("press 3");
        p.Do("press 1");
        // These five presses pass level 2 without the star, and level select then shows "best 05"
        // for it.
        Assert.Contains("passed level 02 |", p.Do("wait 1"));
        p.Do("click continue");
        p.Do("click levels");
        Assert.Contains("level 2 SimpleDot0 | lights ... | steps 00 star ?? best 05", p.Do("click level2"));

        // A new start on the same prefs file opens level 3, the first level not yet passed.
        var q = Play.Start(prefs: p.prefs);
        Assert.StartsWith("level 3 ", Host.Status());
    }

    [Fact]
    public void LastLevelShowsFinalCoverThenFirstLevel()
    {
        var p = Play.Start();
        p.Load(Scene.lm.levelObjects[Scene.lm.levelObjects.Count - 1].name);
        p.Answer();
        Assert.Contains("passed level", p.Do("wait 1"));
        p.Do("click continue");
        Assert.Contains("all levels complete", p.Do("wait 1"));
        // The first final_continue click does not move on; it does so only after three more
        // seconds.
        Assert.Contains("all levels complete", p.Do("click final_continue"));
        p.Do("wait 3");
        Assert.StartsWith("level 1 Tutorial1", p.Do("click final_continue"));
        Assert.True(Scene.lm.playerControl);
    }

    [Fact]
    public void LevelSelectOpensOnlyAllowedLevels()
    {
        var p = Play.Start();
        p.Do("press 1"); p.Do("press 2"); p.Do("press 3");
        p.Do("wait 1");
        p.Do("click continue");
        // After passing level 1, level select shows only levels 1 and 2 open, and clicking locked
        // level 3 leaves level 2 loaded.
        Assert.Contains("level select * - x x", p.Do("click levels"));
        Assert.Contains("level 2 SimpleDot0", p.Do("click level3"));
        Assert.Contains("level 1 Tutorial1 | lights ...", p.Do("click level1"));
        Assert.DoesNotContain("level select", Host.Status());
        p.Do("click levels");
        Assert.Contains("option", p.Do("click option"));
        var log = new StringWriter();
        var stdout = Console.Out;
        // Console output is captured to check that the website button makes an OpenURL call.
        Console.SetOut(log);
        p.Do("click website");
        Console.SetOut(stdout);
        Assert.Contains("OpenURL: http://", log.ToString());
        Assert.DoesNotContain("option", p.Do("click option_return"));
        Assert.DoesNotContain("level select", p.Do("click levels_return"));
    }

    [Fact]
    public void NoteShowsAnswerOfSolvedLevel()
    {
        var p = Play.Start();
        // Before the level is solved, the note shows only its name; after, it also shows "answer
        // 123".
        Assert.EndsWith("note Tutorial1", p.Do("click note").Split(" | input")[0]);
        p.Do("click note_return");
        p.Answer();
        p.Do("wait 1");
        p.Do("click continue");
        p.Do("click levels");
        p.Do("click level1");
        Assert.Contains("note Tutorial1 answer 123", p.Do("click note"));
    }

    [Fact]
    public void LicenceLockHoldsTheStart()
    {
        var p = Play.Start(useTaptap: true);
        Assert.Contains("lock", Host.Status());
        Assert.False(Scene.lm.playerControl);
        Scene.lm.taptap.OnTaptap_LicenseNo();
        Assert.Contains("lock Licence refused", p.Do("click retry"));
        Scene.lm.taptap.OnTaptap_NotInstalled();
        Assert.Contains("lock Store app missing", p.Do("click download"));
        // NotInstalled leaves LisenceOK at -2 and the lock stays up.
        Assert.Equal(-2, Scene.lm.taptap.LisenceOK);
        Scene.lm.taptap.OnTaptap_LicenseOK();
        // Once the licence is accepted, ten seconds get past the logo and the player gets control.
        Host.Seconds(10);
        Assert.DoesNotContain("lock", Host.Status());
        Assert.True(Scene.lm.playerControl);
    }

    [Fact]
    public void DebugKeysPressChangeLevelAndComplete()
    {
        var p = Play.Start(debug: true);
        // Debug keys press a button, step through the levels and complete the current one.
        Assert.Contains("lights .o.", p.Do("key Alpha2"));
        Assert.StartsWith("level 2 ", p.Do("key RightArrow"));
        Assert.StartsWith("level 3 ", p.Do("key RightArrow"));
        Assert.StartsWith("level 2 ", p.Do("key LeftArrow"));
        Assert.Contains("complete", p.Do("key P"));
    }
}
