/*
 * Builds the NineDots content, which reuses the SimpleDot dot template, and the SevenDots content
 * with its dot, hint and wall templates, none of which is hidden here.
 */
using UnityEngine;

public static partial class Scene
{
    static GameObject NineDotContent()
    {
        var g = Obj("content");
        g.AddComponent<NineDot>().tp_dot = Dot(g.transform);
        return g;
    }

    static GameObject SevenDotsContent()
    {
        var g = Obj("content");
        var sd = g.AddComponent<SevenDotsScript>();
        var dot = Obj("tp_dot", g.transform).AddComponent<SevenDotsDot>();
        dot.sr_img = Sr("img", dot.transform);
        dot.sps = Sps(2).ToArray();
        sd.tp_dot = dot.gameObject;
        sd.tp_hint = Mul("tp_hint", g.transform, 2);
        sd.tp_wall = Sr("tp_wall", g.transform).gameObject;
        return g;
    }
}
