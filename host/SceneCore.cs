/*
 * Builds the content templates for SimpleDot, FiveDots, Spiral, SqRing, Slides and ShortLine
 * levels, plus the shared Mul helper. Each builder makes a parentless "content" object with the
 * level's script and its template children, and Level later parents it under the level.
 */
using UnityEngine;

/// <summary>
/// Content templates of the levels whose helper scripts came with the game.
/// </summary>
public static partial class Scene
{
    static GameObject SimpleDotContent()
    {
        var g = Obj("content");
        var sd = g.AddComponent<SimpleDot>();
        // The SimpleDot dot template is not deactivated here, unlike the templates of the other
        // builders.
        sd.tp_dot = Dot(g.transform);
        return g;
    }

    /// <summary>
    /// Shared with NineDotContent: a SimpleDotDot with an image renderer and two sprites for each
    /// of its two sprite arrays.
    /// </summary>
    static GameObject Dot(Transform parent)
    {
        var dot = Obj("tp_dot", parent).AddComponent<SimpleDotDot>();
        dot.sr_img = Sr("img", dot.transform);
        dot.sps = Sps(2).ToArray();
        dot.sps_sq = Sps(2).ToArray();
        return dot.gameObject;
    }

    static GameObject SpiralContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<SpiralScript>();
        ss.tp_dot = Sr("tp_dot", g.transform).gameObject;
        ss.tp_goal = Mul("tp_goal", g.transform, 2);
        // The background is kept as its MulSp, with two states.
        ss.mul_bg = Mul("bg", g.transform, 2).GetComponent<MulSp>();
        ss.tp_dot.SetActive(false);
        ss.tp_goal.SetActive(false);
        return g;
    }

    static GameObject SqRingContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<SqRingScript>();
        // Cells and rings each get five sprite states.
        ss.tp_cell = Mul("tp_cell", g.transform, 5);
        ss.tp_ring = Mul("tp_ring", g.transform, 5);
        ss.tp_line = Obj("tp_line", g.transform);
        // The line template only needs a LineRenderer on it.
        ss.tp_line.AddComponent<LineRenderer>();
        ss.tp_cell.SetActive(false);
        ss.tp_ring.SetActive(false);
        ss.tp_line.SetActive(false);
        return g;
    }

    static GameObject SlideContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<SlideScript>();
        // The slide-unit template is left active; only the sign is hidden.
        ss.tp_slideUnit = Mul("tp_slideUnit", g.transform, 2);
        ss.tp_sign = Sr("tp_sign", g.transform).gameObject;
        ss.tp_sign.SetActive(false);
        return g;
    }

    static GameObject ShortLineContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<ShortLineScript>();
        ss.tp_line = Obj("tp_line", g.transform).AddComponent<LineRenderer>();
        ss.tp_node = Sr("tp_node", g.transform).gameObject.AddComponent<ShortLineNode>();
        // The dot template is kept as its renderer, and a ShortLineDot with two sprites goes on
        // the same object.
        ss.tp_dot = Sr("tp_dot", g.transform);
        var dot = ss.tp_dot.gameObject.AddComponent<ShortLineDot>();
        dot.sps = Sps(2).ToArray();
        ss.tp_line.gameObject.SetActive(false);
        ss.tp_node.gameObject.SetActive(false);
        ss.tp_dot.gameObject.SetActive(false);
        return g;
    }

    /// <summary>
    /// A child with a SpriteRenderer and a MulSp of n blank sprites.
    /// </summary>
    public static GameObject Mul(string name, Transform parent, int n)
    {
        var sr = Sr(name, parent);
        // Returns the object rather than the MulSp, so callers can fetch it with GetComponent or
        // add more components to it.
        sr.gameObject.AddComponent<MulSp>().sps = Sps(n);
        return sr.gameObject;
    }
}
