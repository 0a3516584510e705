using UnityEngine;

/// <summary>
/// Content templates of the Rotate family: a PlanetScript with its line and its dot arm.
/// </summary>
public static partial class Scene
{
    static GameObject PlanetContent()
    {
        var g = Obj("content");
        var ps = g.AddComponent<PlanetScript>();
        ps.tr_line = Sr("line", g.transform).transform;
        ps.tp_dot = Obj("tp_dot", g.transform);
        Sr("img", ps.tp_dot.transform);
        Sr("ring", ps.tp_dot.transform);
        ps.tp_dot.SetActive(false);
        return g;
    }
}
