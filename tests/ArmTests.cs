using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ArmTests
{
    /// <summary>
    /// Grid cells of the clones of template name under t, in the order they were made.
    /// </summary>
    static string Cells(Transform t, string name, float cell)
    {
        var s = new List<string>();
        for (int i = 0; i < t.childCount; i++)
        {
            var c = t.GetChild(i);
            if (c.name == name + "(Clone)")
                s.Add(Mathf.RoundToInt(c.localPosition.x / cell) + "," + Mathf.RoundToInt(c.localPosition.y / cell));
        }
        return string.Join(" ", s);
    }

    static void Presses(Play p, string answer)
    {
        foreach (var c in answer) p.Do("press " + (c - '0' + 1));
    }

    [Fact]
    public void RotateDotTurnsRoundTheCentreKeepsGoalsAndIsPushed()
    {
        var p = Play.Start(debug: true);
        p.Load("RotateDot0");
        var t = p.Level.dynamicContent.transform;
        // Button 0 wraps the centre from dot 0 to dot 2; a turn taking a dot off the grid is refused.
        Presses(p, "101");
        Assert.Equal("-1,2 -2,2 0,2", Cells(t, "tp_dot", RotateDotScript.CELL));
        Presses(p, "1");
        Assert.Equal("-1,2 -2,2 0,2", Cells(t, "tp_dot", RotateDotScript.CELL));

        // A goal reached stays done when the dot moves on, and the others are still to do.
        p.Load("RotateDot0");
        t = p.Level.dynamicContent.transform;
        Presses(p, "01011");
        var goals = new List<int>();
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).name == "tp_goal(Clone)") goals.Add(t.GetChild(i).GetComponent<MulSp>().curInd);
        Assert.Equal(new[] { 0, 0, 1 }, goals);
        Assert.False(t.GetComponent<RotateDotScript>().allDone || p.Level.levelCompleted);

        // A dot landing on the arrow at (0, -2) pushes all dots one cell right; then the turn is
        // refused at the edge.
        p.Load("RotateDot1");
        t = p.Level.dynamicContent.transform;
        Presses(p, "0101");
        Assert.Equal("1,-2 0,-2 2,-2", Cells(t, "tp_dot", RotateDotScript.CELL));
        Presses(p, "1");
        Assert.Equal("1,-2 0,-2 2,-2", Cells(t, "tp_dot", RotateDotScript.CELL));
    }

    static string Tip(StickRotateScript ss)
    {
        var v = ss.arms[ss.arms.Count - 1].transform.position;
        return Mathf.RoundToInt(v.x / StickRotateScript.CELL) + "," + Mathf.RoundToInt(v.y / StickRotateScript.CELL);
    }

    [Fact]
    public void StickRotateUndoPutsArmsAndGoalsBack()
    {
        var p = Play.Start(debug: true);
        p.Load("StickRotate0");
        var ss = p.Level.dynamicContent.GetComponent<StickRotateScript>();
        // Button 0 turns the end left on a new arm; button 1 lengthens it onto goal (-2, 0).
        Presses(p, "01");
        Assert.Equal("-2,0", Tip(ss));
        Assert.Equal(new[] { false, true, false }, ss.goal_hit);
        p.Do("click undo");
        Assert.Equal(new[] { false, false, false }, ss.goal_hit);
        Assert.Equal("-1,0", Tip(ss));
        p.Do("click undo");
        Assert.Equal(2, ss.arms.Count);
        Assert.Equal(0, ss.arms[1].curRot);
        Assert.Equal("0,0", Tip(ss));

        // StickRotate1 starts as drawn: left, up, then right by two. Button 2 turns arm 1; undo
        // turns it back.
        p.Load("StickRotate1");
        ss = p.Level.dynamicContent.GetComponent<StickRotateScript>();
        Assert.Equal("1,1", Tip(ss));
        Presses(p, "2");
        Assert.Equal("-2,2", Tip(ss));
        p.Do("click undo");
        Assert.Equal(3, ss.arms[1].curRot);
        Assert.Equal("1,1", Tip(ss));
        Assert.False(p.Level.levelCompleted);

        // StickRotate2: button 1 moves the highlight to arm 1; undo moves it back to arm 0.
        p.Load("StickRotate2");
        ss = p.Level.dynamicContent.GetComponent<StickRotateScript>();
        Presses(p, "1");
        p.Do("click undo");
        Assert.Equal(ss.arms[0].colors[1], ss.arms[0].sr_bar.color);
        Assert.Equal(ss.arms[1].colors[3], ss.arms[1].sr_bar.color);
    }

    [Fact]
    public void RedBlockSlidesOntoTheNextBlockOrNotAtAll()
    {
        var p = Play.Start(debug: true);
        p.Load("RedBlock2");
        var ps = p.Level.dynamicContent.GetComponent<RedBlockScript>();
        // No block left of the red one, nor above or below it: nothing moves, no step counts.
        Presses(p, "01");
        Assert.Equal(0, p.Level.steps_used);
        Assert.Equal("2,2", Cells(ps.board, "tp_red", RedBlockScript.CELL));
        Presses(p, "2");
        Assert.Equal("4,2", Cells(ps.board, "tp_red", RedBlockScript.CELL));
        Assert.Equal(1, p.Level.steps_used);

        // Button 1 goes up when nothing lies below, over the cell the red block left.
        p.Load("RedBlock0");
        ps = p.Level.dynamicContent.GetComponent<RedBlockScript>();
        Presses(p, "11");
        Assert.Equal("3,5", Cells(ps.board, "tp_red", RedBlockScript.CELL));

        // Stuck with blocks left: no move, no win.
        p.Load("RedBlock1");
        ps = p.Level.dynamicContent.GetComponent<RedBlockScript>();
        Presses(p, "101210");
        Assert.False(ps.canMove() || ps.hasLeftOne() || p.Level.levelCompleted);
    }
}
