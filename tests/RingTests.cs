/*
 * Checks the ring levels by their state: Necklace unit types slot by slot, the Mirror stat lists,
 * and the SqRing values after sides are cleared. Ns and Units read the necklace, and Stats reads
 * the mirror. The tests press buttons, undo, and check that rotation, scale and position of the
 * ring's children follow the data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RingTests
{
    static NecklaceScript Ns(Play p)
    {
        return p.Level.dynamicContent.GetComponent<NecklaceScript>();
    }

    /// <summary>
    /// Unit types slot by slot, '-' for an empty slot.
    /// </summary>
    static string Units(Play p)
    {
        // For example two units of type 1, an empty slot and a type 2 give "11-2".
        return string.Concat(Ns(p).units.Select(u => u == null ? "-" : u.type.ToString()));
    }

    static string Stats(Play p)
    {
        return string.Join(",", p.Level.dynamicContent.GetComponent<MirrorScript>().list_stat);
    }

    [Fact]
    public void NecklaceMovesWrapAndRunsOfThreeDie()
    {
        var p = Play.Start(debug: true);
        p.Load("Necklace1");
        p.Do("press 2");
        Assert.Equal("1011-20022", Units(p));
        p.Do("press 2");
        p.Do("press 3");
        p.Do("press 3");
        p.Do("press 2");
        Assert.Equal("---2-20020", Units(p));
        // Ring child 12 has shrunk to nothing, and child 13 is shown at child 5's position.
        Assert.Equal(0f, Ns(p).tr_ring.GetChild(12).localScale.x, 3);
        Assert.Equal(1f, Ns(p).tr_ring.GetChild(13).localScale.x, 3);
        Assert.Equal(Ns(p).tr_ring.GetChild(5).localPosition, Ns(p).tr_ring.GetChild(13).localPosition);
        // Necklace1's undo takes the step back and leaves the units.
        Assert.Contains("steps 04", p.Do("click undo"));
        Assert.Equal("---2-20020", Units(p));
        Assert.False(p.Level.levelCompleted);

        p.Load("Necklace3");
        p.Do("press 2");
        Assert.Equal("2-322133211", Units(p));

        p.Load("Necklace4");
        p.Do("press 2");
        // On Necklace4 a second press 2 changes nothing.
        Assert.Equal("-0---1---0", Units(p));
        p.Do("press 2");
        Assert.Equal("-0---1---0", Units(p));
    }

    [Fact]
    public void NecklacePushMovesTheRowAndFailsOnAnEmptyCursor()
    {
        var p = Play.Start(debug: true);
        p.Load("Necklace2");
        p.Do("press 2");
        p.Do("press 1");
        Assert.Equal("--1-22-21----11", Units(p));
        // Four more presses of 1 push the rest of that row off until the cursor slot is empty.
        for (int i = 0; i < 4; i++) p.Do("press 1");
        Assert.Equal("--1-22-2-------", Units(p));
        Assert.True(Ns(p).isCursorEmpty());
        var ring = Ns(p).tr_ring;
        var z = ring.localRotation.eulerAngles.z;
        // With the cursor slot empty, press 1 leaves the ring's rotation as it was; after press 2
        // it turns it again.
        p.Do("press 1");
        Assert.Equal(z, ring.localRotation.eulerAngles.z, 3);
        p.Do("press 2");
        p.Do("press 1");
        Assert.NotEqual(z, ring.localRotation.eulerAngles.z, 3);
        Assert.False(p.Level.levelCompleted);
    }

    [Fact]
    public void MirrorFlipsAcrossTheCursorStopsAtEdgesAndUndoes()
    {
        var p = Play.Start(debug: true);
        p.Load("Mirror0");
        p.Do("press 2");
        // Press 2 changes the -2 at slots 3 and 5 into 2, and undo brings the -2s back.
        Assert.Equal("1,2,2,2,0,2,-2,1", Stats(p));
        p.Do("click undo");
        Assert.Equal("1,2,2,-2,0,-2,-2,1", Stats(p));
        for (int i = 0; i < 4; i++) p.Do("press 1");
        Assert.Equal("0,1,2,2,-2,-2,-2,1", Stats(p));
        p.Do("press 1");
        p.Do("press 2");
        // These two presses leave the stats as they were.
        Assert.Equal("0,1,2,2,-2,-2,-2,1", Stats(p));
        p.Do("press 3");
        p.Do("press 2");
        Assert.Equal("-2,0,-1,2,-2,-2,-2,1", Stats(p));
        // Child 2 is mirrored (scale x -1) after the flip, and undo sets it back to 1.
        Assert.Equal(-1f, p.Level.dynamicContent.transform.GetChild(2).localScale.x, 3);
        p.Do("click undo");
        // Undo takes back only press 2, so the change made by press 3 stays.
        Assert.Equal("1,0,2,2,-2,-2,-2,1", Stats(p));
        Assert.Equal(1f, p.Level.dynamicContent.transform.GetChild(2).localScale.x, 3);

        p.Load("Mirror1");
        p.Do("press 2");
        Assert.Equal("1,-1,2,2,0,2,-2,-2", Stats(p));

        p.Load("Mirror2");
        p.Do("press 2");
        Assert.Equal("2,2,2,1,0,1,2,-2", Stats(p));

        p.Load("ThankYou");
        p.Do("press 2");
        // On ThankYou press 2 swaps the 4 and the 5 at slots 3 and 5, and undo swaps them back.
        Assert.Equal("0,3,1,5,-1,4,6,2,7", Stats(p));
        p.Do("click undo");
        Assert.Equal("0,3,1,4,-1,5,6,2,7", Stats(p));
        Assert.False(p.Level.levelCompleted);
    }

    [Fact]
    public void SqRingClearsTwoFullSidesThatShareACorner()
    {
        var p = Play.Start(debug: true);
        p.Load("SqRing1");
        var ss = p.Level.dynamicContent.GetComponent<SqRingScript>();
        // Slots 0 to 3 and 3 to 6 are the first two sides of four; both are one colour.
        for (int i = 0; i < 7; i++) ss.SetValue(i, 2);
        // check is called by hand because SetValue alone does not clear anything; the half-second
        // wait lets the clear finish, leaving slots 0 to 6 at 0.
        ss.check();
        p.Do("wait 0.5");
        Assert.Equal("0,0,0,0,0,0,0,3,2,0,3,2", string.Join(",", ss.values));
    }
}
