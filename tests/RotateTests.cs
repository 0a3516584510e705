using UnityEngine;
using Xunit;

public class RotateTests
{
    static PlanetScript Ps(Play p) { return p.Level.dynamicContent.GetComponent<PlanetScript>(); }

    static float Arm(PlanetScript ps, int i) { return ps.DotImgs[i].transform.parent.localRotation.eulerAngles.z; }

    [Fact]
    public void StepsWrapTurnTheAskedWayAndUndo()
    {
        var p = Play.Start(debug: true);
        p.Load("Rotate0");
        var ps = Ps(p);
        // Value 6 is set forward from 0: halfway the arm is past 90, not on the short way by 300.
        Scene.lm.doRestart();
        Engine.RunFrames(9);
        ps = Ps(p);
        Assert.InRange(Arm(ps, 1), 90f, 240f);
        Engine.RunFrames(60);
        Assert.Equal(240f, Arm(ps, 1), 2);

        // 8 + 1 wraps to 0; dot 0 alone at 0 is no win; undo puts dot 2 back at 320.
        p.Do("press 3");
        Assert.Equal(0f, ps.degrees[2]);
        Assert.InRange(Mathf.Repeat(Arm(ps, 2) + 1, 360), 0f, 2f);
        for (int i = 0; i < 8; i++) p.Do("press 1");
        Assert.Equal(0f, ps.degrees[0]);
        Assert.False(p.Level.levelCompleted);
        p.Do("click undo");
        Assert.Equal(320f, ps.degrees[0]);
        Assert.Equal(320f, Arm(ps, 0), 2);
        Assert.Equal(8, p.Level.steps_used);

        // Rotate1's button 2 steps back: 3 becomes 7 after four presses.
        p.Load("Rotate1");
        ps = Ps(p);
        for (int i = 0; i < 4; i++) p.Do("press 2");
        Assert.Equal(315f, ps.degrees[1]);

        // Rotate2: button 2 reverses dot 1's step and lights its square; undo restores both.
        p.Load("Rotate2");
        ps = Ps(p);
        p.Do("press 2");
        Assert.Equal(1f, Scene.lm.btns[1].sr_sq.color.a);
        p.Do("press 1");
        Assert.Equal(new[] { 90f, 90f, 0f }, ps.degrees);
        p.Do("click undo");
        Assert.Equal(new[] { 45f, 135f, 315f }, ps.degrees);
        p.Do("click undo");
        p.Do("press 1");
        Assert.Equal(new[] { 90f, 180f, 0f }, ps.degrees);
        Assert.Equal(0f, Scene.lm.btns[1].sr_sq.color.a);
    }

    [Fact]
    public void AutoRotationPausesReversesAndCycles()
    {
        var p = Play.Start(debug: true);
        p.Load("RotateDelay0");
        var ps = Ps(p);
        // A full turn alone never lines the dots up; holding a dot lets the one behind catch up.
        p.Do("wait 6");
        Assert.Equal(new[] { 90f, 150f, 210f }, ps.degrees);
        Assert.False(p.Level.levelCompleted);
        p.Do("hold 2 1");
        Assert.Equal(new[] { 153f, 153f, 273f }, ps.degrees);

        p.Load("RotateDirSwitch0");
        ps = Ps(p);
        p.Do("press 1");
        Assert.Equal(new[] { 73f, 303f, 353f }, ps.degrees);

        p.Load("RotateDelay3");
        ps = Ps(p);
        p.Do("press 3");
        Assert.Equal(0.5f, ps.autoRotateSpeed[2]);
        p.Do("press 3");
        p.Do("press 3");
        Assert.Equal(2f, ps.autoRotateSpeed[2]);
    }

    /// <summary>
    /// Each timed level from its start, as the README tells a player; no win before the last step.
    /// </summary>
    [Theory]
    [InlineData("RotateClickRight", "wait 0.7;press 1;wait 0.3;press 3;wait 1")]
    [InlineData("RotateDirSwitch0", "wait 2.45;press 1;wait 1.05;press 2;wait 2")]
    [InlineData("RotateDelay0", "hold 2 1;hold 3 2;wait 2")]
    [InlineData("RotateDelay2", "hold 2 0.5;hold 3 0.25;wait 10")]
    [InlineData("RotateDelay3", "wait 1.8;press 3;wait 6;press 1")]
    public void TimedLevelIsWon(string level, string plan)
    {
        var p = Play.Start(debug: true);
        p.Load(level);
        foreach (var cmd in plan.Split(';'))
        {
            Assert.False(p.Level.levelCompleted);
            p.Do(cmd);
        }
        Assert.True(p.Level.levelCompleted);
    }
}
