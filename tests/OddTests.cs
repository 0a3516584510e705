using Xunit;

/// <summary>
/// The held-button and odd levels: ThreeDevice, Fez, RPS, Icons.
/// </summary>
public class OddTests
{
    static Play Start(string level)
    {
        var p = Play.Start(debug: true);
        p.Load(level);
        return p;
    }

    [Fact]
    public void ThreeDevice0_Bar1IsHeldWhileBar0Peaks()
    {
        var p = Start("ThreeDevice0");
        // Let go, bar 1 drains at once; with bar 2 empty a peak of bar 0 wins nothing.
        Assert.Contains("lights ...", p.Do("hold 2 1"));
        p.Do("press 1");
        p.Do("hold 2 1.5");
        Assert.False(p.Level.levelCompleted);

        // Bar 2 takes 14 s to fill and then stays full; bar 0 peaks 1.9 s after its press.
        p.Do("press 3");
        Assert.Contains("lights ..o", p.Do("wait 13.5"));
        p.Do("press 1");
        p.Do("hold 2 1.5");
        Assert.True(p.Level.levelCompleted);
    }

    [Fact]
    public void ThreeDevice1_ChargeAndQuickTaps()
    {
        var p = Start("ThreeDevice1");
        for (int i = 0; i < 5; i++) p.Do("press 1");
        // A short charge sends bar 2 short of full and back to 0.
        p.Do("hold 3 0.5");
        Assert.Contains("lights o..", p.Do("wait 10"));
        p.Do("hold 3 2");
        Assert.Contains("lights o.o", p.Do("wait 4"));
        Assert.False(p.Level.levelCompleted);
        // Three quick taps lift the draining bar 1 past full.
        p.Do("hold 2 0");
        p.Do("hold 2 0");
        p.Do("hold 2 0");
        Assert.True(p.Level.levelCompleted);
    }

    [Fact]
    public void ThreeDevice2_TapsCountToFourAndBar1MeetsBar2sPeak()
    {
        var p = Start("ThreeDevice2");
        var bar0 = p.Level.dynamicContent.GetComponent<DeviceScript>().list_bar[0];
        // Five quick taps wrap the count to 0: the bar stays empty.
        for (int i = 0; i < 5; i++) p.Do("hold 1 0");
        p.Do("wait 2.5");
        Assert.Equal(0f, bar0.value);
        for (int i = 0; i < 4; i++) p.Do("hold 1 0");
        Assert.Contains("lights o..", p.Do("wait 2.5"));
        // Bar 2 swings to full 1 s after its start; bar 1 is refilled just before.
        p.Do("hold 3 0");
        p.Do("wait 0.9");
        p.Do("hold 2 0");
        Assert.True(p.Level.levelCompleted);
    }

    [Fact]
    public void Fez0_ReleaseSnapsToNearestSideAndTurnsWrap()
    {
        var p = Start("Fez0");
        // 36 degrees snaps back to 0; 60 snaps on to 90; a full turn comes back where it was.
        p.Do("hold 1 0.3");
        p.Do("hold 2 0.5");
        p.Do("hold 3 3");
        Assert.False(p.Level.levelCompleted);
        // Wheel 0 half round covers the last open hole the moment it gets there.
        Assert.Contains("complete", p.Do("hold 1 1.5"));
    }

    static string Beat(string status)
    {
        // Buttons 1-3 answer R, P, S: P beats R, S beats P, R beats S.
        var h = status.Substring(status.IndexOf("| hand ") + 7, 1);
        return h == "R" ? "press 2" : h == "P" ? "press 3" : "press 1";
    }

    [Fact]
    public void RPS0_FiveWinsInARowAndPressesBetweenRoundsIgnored()
    {
        var p = Start("RPS0");
        var s = p.Do("wait 0");
        for (int i = 0; i < 4; i++) s = p.Do(Beat(s));
        // A draw breaks the streak; a tap before the next hand is shown is not taken.
        var h = s.Substring(s.IndexOf("| hand ") + 7, 1);
        p.Do("hold " + ("RPS".IndexOf(h) + 1) + " 0");
        Assert.Contains("steps 05", p.Do("hold 1 0"));
        s = p.Do("wait 1");
        for (int i = 0; i < 4; i++) s = p.Do(Beat(s));
        Assert.False(p.Level.levelCompleted);
        Assert.Contains("complete", p.Do(Beat(s)));
    }

    [Fact]
    public void Icons0_TargetsCountOnlyInOrder()
    {
        var p = Start("Icons0");
        // Parts 1, 1, 2 make 37, the last target: reached first it lights nothing.
        foreach (var b in "1233") p.Do("press " + b);
        Assert.Equal(37, p.Level.dynamicContent.GetComponent<IconScript>().curComplexInd);
        Assert.Contains("lights ...", p.Do("wait 0"));
        // Each part wraps after its fourth sprite: parts 0, 2, 0 make 8.
        foreach (var b in "11123") p.Do("press " + b);
        Assert.Contains("lights o..", p.Do("press 3"));
    }
}
