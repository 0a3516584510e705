/*
 * Builds the content for the DyeDot and DotTower levels. DyeDot gets one unit template and a
 * four-state hint. DotTower gets three tower groups in a list, each with its own hidden dot
 * template and a cap line that is shown only on request.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Content templates of the DyeDot and DotTower levels.
/// </summary>
public static partial class Scene
{
    static GameObject DyeDotContent()
    {
        var g = Obj("content");
        var dd = g.AddComponent<DyeDotScript>();
        var unit = Obj("tp_unit", g.transform).AddComponent<DyeDotUnit>();
        // Each unit stacks a white and a black MulSp of three states each, plus a selection sprite
        // that starts disabled.
        unit.mul_white = Mul("white", unit.transform, 3).GetComponent<MulSp>();
        unit.mul_black = Mul("black", unit.transform, 3).GetComponent<MulSp>();
        unit.sr_sel = Sr("sel", unit.transform);
        unit.sr_sel.enabled = false;
        dd.tp_unit = unit.gameObject;
        dd.tp_hint = Mul("tp_hint", g.transform, 4);
        dd.tp_unit.SetActive(false);
        dd.tp_hint.SetActive(false);
        return g;
    }

    /// <summary>
    /// Three towers above the buttons; the cap line marks the most a tower of DotTower0 may hold.
    /// </summary>
    static GameObject DotTowerContent(bool capLine)
    {
        var g = Obj("content");
        var ds = g.AddComponent<DotTowerScript>();
        ds.list_tower = new List<DotTowerGroup>();
        for (int i = 0; i < 3; i++)
        {
            var t = Obj("tower" + i, g.transform).AddComponent<DotTowerGroup>();
            // Towers sit at local x = -3, 0 and 3 and y = -1.5, matching the button spacing Build
            // uses.
            t.transform.localPosition = new Vector3((i - 1) * 3, -1.5f);
            // Each tower's dot template combines a three-state MulSp with a DotTowerDot, which
            // keeps that MulSp as its type.
            var dot = Mul("tp_dot", t.transform, 3).AddComponent<DotTowerDot>();
            dot.mul_type = dot.GetComponent<MulSp>();
            dot.sr_sel = Sr("sel", dot.transform);
            dot.sr_sel.enabled = false;
            dot.gameObject.SetActive(false);
            t.tp_dot = dot.gameObject;
            t.sr_capLine = Sr("capLine", t.transform);
            // The cap line is raised 7.5 dot spans above the tower's origin and drawn white at 30%
            // opacity.
            t.sr_capLine.transform.localPosition = new Vector3(0, 7.5f * DotTowerGroup.SPAN);
            t.sr_capLine.color = new Color(1, 1, 1, 0.3f);
            // The line always exists, and the flag only decides whether it is drawn.
            t.sr_capLine.enabled = capLine;
            ds.list_tower.Add(t);
        }
        return g;
    }
}
