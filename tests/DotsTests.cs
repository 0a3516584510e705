/*
 * Loads dot levels with debug on, presses buttons and checks the dot values as strings of 1s and
 * 0s. Helper fetches the level's puzzle script and Row flattens its values. Each test also undoes
 * moves and checks that the restored state reaches the on-screen objects: dot scale and position,
 * the active walls and the direction the nodes face.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DotsTests
{
    /// <summary>
    /// After Load the puzzle script sits on the level's dynamicContent object, so one GetComponent
    /// call finds it.
    /// </summary>
    static T Helper<T>(Play p) where T : Component
    {
        return p.Level.dynamicContent.GetComponent<T>();
    }

    static string Row(bool[] v)
    {
        // For example {false, true, true} gives "011".
        return string.Concat(v.Select(b => b ? '1' : '0'));
    }

    [Fact]
    public void FiveDotsSetsUpWithHintAndUndoRestores()
    {
        var p = Play.Start(debug: true);
        p.Load("FiveDots1");
        var sd = Helper<SimpleDot>(p);
        p.Do("press 2");
        Assert.Equal("01110", Row(sd.dots.Select(d => d.value).ToArray()));
        // Dots 1 and 3 are set up again, not flipped; only dot 2 flips.
        p.Do("press 2");
        Assert.Equal("01010", Row(sd.dots.Select(d => d.value).ToArray()));
        p.Do("click undo");
        Assert.Equal("01110", Row(sd.dots.Select(d => d.value).ToArray()));
        // Undo also puts the dot back at full scale, not only its value.
        Assert.Equal(Vector3.one, sd.dots[2].transform.localScale);
        Assert.False(p.Level.levelCompleted);
    }

    [Fact]
    public void NineDotMovesWrapAndSwapsTurn()
    {
        var p = Play.Start(debug: true);
        p.Load("NineDots2");
        var nd = Helper<NineDot>(p);
        Assert.Equal("000111000", Row(nd.values));
        // A whole row moved along itself stays; moved down twice it wraps round to the top.
        p.Do("press 1");
        Assert.Equal("000111000", Row(nd.values));
        p.Do("press 3");
        Assert.Equal("000000111", Row(nd.values));
        p.Do("press 3");
        Assert.Equal("111000000", Row(nd.values));
        // After the wrap, dot 1's transform sits at the top-row height, 1.6.
        Assert.Equal(new Vector3(0, 1.6f, 0), nd.dots[1].transform.localPosition);
        p.Do("click undo");
        Assert.Equal("000000111", Row(nd.values));
        // Undo updates the dot components as well as the values array.
        Assert.True(nd.dots[7].value && !nd.dots[1].value);

        p.Load("NineDots3");
        nd = Helper<NineDot>(p);
        p.Do("press 2");
        Assert.Equal("001010100", Row(nd.values));
        // Rows 1 and 2 turn left: 010 gives 100 and 100 gives 001.
        p.Do("press 1");
        Assert.Equal("001100001", Row(nd.values));
        Assert.False(p.Level.levelCompleted);
    }

    [Fact]
    public void SevenDotsPileAtTheWallWrapWithoutItAndTurnOver()
    {
        var p = Play.Start(debug: true);
        p.Load("SevenDots0");
        var sd = Helper<SevenDotsScript>(p);
        p.Do("press 1");
        Assert.Equal("1010100", Row(sd.values));
        p.Do("press 1");
        p.Do("press 1");
        Assert.Equal("1110000", Row(sd.values));
        // Piled against the wall, nothing moves and nothing is lost.
        p.Do("press 1");
        Assert.Equal("1110000", Row(sd.values));
        // The blocked press also counts as a step: two undos give 1101000, the state after the
        // second press, not 1010100 after the first.
        p.Do("click undo");
        p.Do("click undo");
        Assert.Equal("1101000", Row(sd.values));
        // The dot components agree with the values array after undo.
        Assert.Equal("1101000", Row(sd.dots.Select(d => d.value).ToArray()));

        p.Load("SevenDots1");
        sd = Helper<SevenDotsScript>(p);
        // Finds the first active child whose name starts with tp_wall, so the test can watch it
        // turn off and on.
        var wall = Enumerable.Range(0, sd.transform.childCount).Select(sd.transform.GetChild).First(t => t.name.StartsWith("tp_wall") && t.gameObject.activeSelf);
        p.Do("press 3");
        p.Do("press 3");
        p.Do("press 3");
        Assert.Equal("0000111", Row(sd.values));
        // Press 2 hides the wall, so the next press 3 wraps the lit dot at the end round to the
        // start: 0000111 becomes 1000011.
        p.Do("press 2");
        Assert.False(wall.gameObject.activeSelf);
        p.Do("press 3");
        Assert.Equal("1000011", Row(sd.values));
        // Two undos bring back both the wall and the values.
        p.Do("click undo");
        p.Do("click undo");
        Assert.True(wall.gameObject.activeSelf);
        Assert.Equal("0000111", Row(sd.values));

        p.Load("SevenDots2");
        sd = Helper<SevenDotsScript>(p);
        p.Do("press 2");
        Assert.Equal("1100011", Row(sd.values));
        Assert.False(p.Level.levelCompleted);
    }

    [Fact]
    public void ShortLineUndoTurnsNodesBack()
    {
        var p = Play.Start(debug: true);
        p.Load("ShortLine1");
        var ss = Helper<ShortLineScript>(p);
        // Node A is blocked above, so it turns and steps down.
        p.Do("press 2");
        Assert.False(ss.nodes[0].toUp);
        p.Do("click undo");
        Assert.True(ss.nodes[0].toUp);
    }
}
