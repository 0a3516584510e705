/*
 * Tests the number levels by reading the TextMesh of each of the level's pieces as one
 * comma-joined string. It checks the solver against the stored solutions, digits that wrap, totals
 * that stay fixed, a turning pointer and a ring that wins only in order. After most moves the
 * tests undo and check that the numbers and transforms return to their earlier values.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NumTests
{
    /// <summary>
    /// The numbers shown by the level's pieces, in the order they were made.
    /// </summary>
    static string Texts(Play p)
    {
        var t = p.Level.dynamicContent.transform;
        var s = new List<string>();
        for (int i = 0; i < t.childCount; i++)
        {
            // Children without a TextMesh are skipped, so the string holds only the numbered
            // pieces.
            var tm = t.GetChild(i).gameObject.GetComponentInChildren<TextMesh>();
            if (tm != null) s.Add(tm.text);
        }
        return string.Join(",", s);
    }

    [Fact]
    public void AutoSolverFindsNumZero0ShortestAnswer()
    {
        var p = Play.Start(debug: true);
        p.Load("NumZero0");
        var lb = p.Level;
        Assert.Equal(lb.cur_solution, lb.AutoSolve(10));
        // A limit one step shorter than the stored answer finds nothing, so the stored answer is a
        // shortest one.
        Assert.Null(lb.AutoSolve(lb.cur_solution.Length - 1));
    }

    [Fact]
    public void DigitsWrapAndUndoPutsThemBack()
    {
        var p = Play.Start(debug: true);
        p.Load("NumZero0");
        for (int i = 0; i < 7; i++) p.Do("press 3");
        Assert.Contains("lights ..o", p.Do("wait 0"));
        Assert.Equal("3,6,0", Texts(p));
        // The eighth press takes the third digit from 0 to 9, which puts out its light.
        Assert.Contains("lights ... | steps 08", p.Do("press 3"));
        Assert.Equal("3,6,9", Texts(p));
        Assert.Contains("lights ..o", p.Do("click undo"));
        Assert.Equal("3,6,0", Texts(p));
        // Undo also sets child 3 back to y 0.
        Assert.Equal(0, p.Level.dynamicContent.transform.GetChild(3).localPosition.y, 3);

        // Two digits at zero light two buttons and do not win; undo puts out the lights of the
        // digits it takes off zero.
        p.Load("NumZero2");
        for (int i = 0; i < 6; i++) p.Do("press 3");
        Assert.Equal("6,0,0", Texts(p));
        // Two digits at zero light two buttons but do not complete the level.
        Assert.DoesNotContain("complete", p.Do("wait 0"));
        Assert.Contains("lights ...", p.Do("click undo"));
        p.Load("NumZero1");
        for (int i = 0; i < 5; i++) p.Do("press 3");
        Assert.Contains("lights .oo", p.Do("wait 0"));
        Assert.Contains("lights ...", p.Do("click undo"));
    }

    [Fact]
    public void SumUpOvershootAndUndoRestores()
    {
        var p = Play.Start(debug: true);
        p.Load("SumUp0");
        p.Do("press 3");
        p.Do("press 3");
        p.Do("press 3");
        // The third press takes the first number from 4 to -5, as the undo below shows.
        Assert.Equal("-5,3,5,9", Texts(p));
        p.Do("click undo");
        Assert.Equal("4,3,5,9", Texts(p));

        p.Load("SumUp1");
        p.Do("press 1");
        Assert.Equal("46,5,6,7", Texts(p));
        p.Do("click undo");
        Assert.Equal("50,4,6,7", Texts(p));
    }

    [Fact]
    public void NumFlowKeepsTheTotalAndThePointerTurnsBackOnUndo()
    {
        var p = Play.Start(debug: true);
        p.Load("NumFlow2");
        var t = p.Level.dynamicContent.transform;
        // The pointer is the last child of the dynamic content.
        var pointer = t.GetChild(t.childCount - 1);
        p.Do("press 3");
        // The numbers always add to 0, for example 9-5+3-12+5 and 8-4+3-11+4.
        Assert.Equal("9,-5,3,-12,5", Texts(p));
        Assert.Equal(240, pointer.eulerAngles.z, 1);
        // The pointer now sends node 4 to node 1.
        p.Do("press 2");
        Assert.Equal("8,-4,3,-11,4", Texts(p));
        p.Do("click undo");
        p.Do("click undo");
        // Two undos return every number and the pointer to where the level started.
        Assert.Equal("9,-4,2,-11,4", Texts(p));
        Assert.Equal(0, pointer.eulerAngles.z, 1);
    }

    [Fact]
    public void NumSqRingTurnsWrapsAndWinsOnlyInOrder()
    {
        var p = Play.Start(debug: true);
        p.Load("NumSqRingLevel2");
        Assert.Equal("2,6,1,4,5,3,1", Texts(p));
        p.Do("press 1");
        Assert.Equal("1,2,5,6,3,4,1", Texts(p));
        p.Do("press 3");
        p.Do("press 2");
        Assert.Equal("1,4,5,3,2,6,1", Texts(p));
        p.Do("press 2");
        p.Do("press 2");
        // Two more presses of 2 bring back the starting order.
        Assert.Equal("2,6,1,4,5,3,1", Texts(p));

        p.Load("NumSqRingLevel3");
        var ans = p.Level.cur_solution;
        // Every step but the last leaves all lights off, and the last one wins on step 07.
        for (int i = 0; i < ans.Length - 1; i++) p.Do("press " + (ans[i] - '0' + 1));
        Assert.Contains("lights ...", p.Do("wait 0"));
        Assert.Contains("lights ooo | steps 07 star ?? | complete", p.Do("press " + (ans[ans.Length - 1] - '0' + 1)));
        Assert.Equal("1,2,3,4,5,6,7,8,9,1,2", Texts(p));
    }
}
