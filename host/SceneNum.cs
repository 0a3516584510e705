/*
 * Builds the content for the number levels. Each builder adds the level's script and gives it
 * templates that carry TextMesh numbers, links or bars, and it hides those templates. Objects the
 * script uses directly, such as the big number and the bar, stay visible.
 */
using UnityEngine;

/// <summary>
/// Content templates of the number levels: NumFlow, NumZero, SumUp and NumSqRing.
/// </summary>
public static partial class Scene
{
    static GameObject NumFlowContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<NumFlowScript>();
        var num = Sr("tp_num", g.transform).gameObject.AddComponent<NumFlowNum>();
        // The number's TextMesh is a child of the template, so copies carry their own text.
        num.tm_num = Tm("num", num.transform);
        ss.tp_num = num.gameObject;
        ss.tp_link = Obj("tp_link", g.transform);
        ss.tp_link.AddComponent<LineRenderer>();
        ss.tp_flow = Sr("tp_flow", g.transform).gameObject;
        // Three light tints: red, green and blue.
        ss.colors = new Color[] { new Color(1, 0.4f, 0.4f), new Color(0.4f, 1, 0.4f), new Color(0.4f, 0.6f, 1) };
        ss.tp_num.SetActive(false);
        ss.tp_link.SetActive(false);
        ss.tp_flow.SetActive(false);
        return g;
    }

    static GameObject ThreeNumContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<ThreeNumScript>();
        var num = Obj("tp_num", g.transform).AddComponent<ThreeNumNum>();
        // The number template carries both a LineRenderer and a TextMesh child.
        num.lr = num.gameObject.AddComponent<LineRenderer>();
        num.txtm = Tm("num", num.transform);
        ss.tp_num = num.gameObject;
        ss.tp_num.SetActive(false);
        return g;
    }

    static GameObject BigNumContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<BigNumScript>();
        ss.tp_num = Tm("tp_num", g.transform).gameObject;
        ss.tm_big = Tm("big", g.transform);
        // The big number sits at y = 4 and the bar just below at y = 3.
        ss.tm_big.transform.localPosition = new Vector3(0, 4);
        ss.tr_bar = Sr("bar", g.transform).transform;
        ss.tr_bar.localPosition = new Vector3(0, 3);
        ss.tp_num.SetActive(false);
        return g;
    }

    static GameObject NumSqContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<NumSqRingContent>();
        ss.tp_cell = Sr("tp_cell", g.transform).gameObject;
        // The cell's text is a child that the script is not given directly.
        Tm("num", ss.tp_cell.transform);
        // The hint template is itself a TextMesh.
        ss.tp_hint = Tm("tp_hint", g.transform).gameObject;
        ss.tp_cell.SetActive(false);
        ss.tp_hint.SetActive(false);
        return g;
    }
}
