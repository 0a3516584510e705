using System.Linq;
using Xunit;

public class DyeTests
{
    static void Presses(Play p, string answer)
    {
        foreach (var c in answer) p.Do("press " + (c - '0' + 1));
    }

    [Fact]
    public void DyeRingSwitchLimitWrapAndUndo()
    {
        var p = Play.Start(debug: true);
        p.Load("DyeDot0");
        var dds = p.Level.dynamicContent.GetComponent<DyeDotScript>();
        Presses(p, "012");
        Assert.Equal(new[] { 0, 1, 2 }, dds.GetHintUnits());
        // A fourth switch is refused: no dye, the cursor stays, yet the press is a step.
        Presses(p, "0");
        int[] w, b;
        dds.getDotValue(out w, out b);
        Assert.Equal(new[] { 0, 1, 2, 1 }, b.Take(4));
        Assert.Equal(3, dds.cursor);
        Assert.Contains("steps 03", p.Do("click undo"));
        Assert.Equal(3, dds.cursor);
        Assert.Contains("lights ... | steps 02", p.Do("click undo"));
        dds.getDotValue(out w, out b);
        Assert.Equal(new[] { 0, 1, 1 }, b.Take(3));
        Assert.Equal(new[] { 0, 1, -1 }, dds.GetHintUnits());
        Assert.Equal(2, dds.cursor);
        Assert.Equal(2, dds.switch_used);
        Assert.True(dds.list_ringUnits[2].sr_sel.enabled && !dds.list_ringUnits[3].sr_sel.enabled);

        // Dyeing the whole ring in one type wraps the cursor back to unit 0 without a win.
        p.Load("DyeDotSimple0");
        dds = p.Level.dynamicContent.GetComponent<DyeDotScript>();
        Presses(p, "111111111111");
        Assert.Equal(0, dds.cursor);
        Assert.False(p.Level.levelCompleted);
        Presses(p, "1111000");
        Assert.False(p.Level.levelCompleted);
        Presses(p, "0");
        Assert.True(p.Level.levelCompleted);
    }

    static int[] Types(DotTowerScript ds, int t)
    {
        return ds.list_tower[t].dots.Select(d => d.type).ToArray();
    }

    [Fact]
    public void TowerMovesCapacitySwapAndLoop()
    {
        var p = Play.Start(debug: true);
        p.Load("DotTower0");
        var ds = p.Level.dynamicContent.GetComponent<DotTowerScript>();
        // The top two dots of tower 1 go onto tower 3 in their order.
        Presses(p, "002");
        Assert.Equal(new[] { 1, 2, 2, 0, 1, 2 }, Types(ds, 2));
        Assert.Equal(new[] { 0, 0 }, Types(ds, 0));
        Assert.Equal(5 * DotTowerGroup.SPAN, ds.list_tower[2].dots[5].transform.localPosition.y, 3);
        // Three more would pass the cap of eight: nothing moves and the selection goes.
        Presses(p, "1112");
        Assert.Equal(6, ds.list_tower[2].dots.Count);
        Assert.Equal(4, ds.list_tower[1].dots.Count);
        Assert.Empty(ds.list_tower[1].sel);
        // Selecting every dot and pressing once more drops the selection.
        Presses(p, "000");
        Assert.Empty(ds.list_tower[0].sel);
        Assert.Contains("lights ...", p.Do("wait 0"));

        // The bottom three of tower 1 trade with the two dots of tower 3; the third leaves a gap
        // that closes.
        p.Load("DotTower1");
        ds = p.Level.dynamicContent.GetComponent<DotTowerScript>();
        Presses(p, "0002");
        Assert.Equal(new[] { 1, 2, 2, 0, 1 }, Types(ds, 0));
        Assert.Equal(new[] { 0, 0, 1 }, Types(ds, 2));
        Assert.Equal(4 * DotTowerGroup.SPAN, ds.list_tower[0].dots[4].transform.localPosition.y, 3);

        p.Load("DotTower2");
        ds = p.Level.dynamicContent.GetComponent<DotTowerScript>();
        Presses(p, "012");
        Assert.Equal(new[] { 0, 1, 2, 0 }, Types(ds, 0));
        Assert.Equal(new[] { 2, 0, 1, 1 }, Types(ds, 1));
        Assert.Equal(new[] { 2, 2, 0, 1 }, Types(ds, 2));
        Assert.Equal(3 * DotTowerGroup.SPAN, ds.list_tower[2].dots[3].transform.localPosition.y, 3);
    }
}
