/*
 * Builds the content templates for RotateDot, StickRotate and RedBlock levels. Each builder makes
 * a parentless "content" object, adds the level's script, fills its template fields with child
 * objects and hides the templates. Objects the script uses directly, such as the cursor and the
 * board, stay active.
 */
using UnityEngine;

/// <summary>
/// Content templates of the RotateDot, StickRotate and RedBlock levels.
/// </summary>
public static partial class Scene
{
    static GameObject RotateDotContent()
    {
        var g = Obj("content");
        var rs = g.AddComponent<RotateDotScript>();
        rs.tp_dot = Sr("tp_dot", g.transform).gameObject;
        rs.tp_tinyDot = Sr("tp_tinyDot", g.transform).gameObject;
        // The goal template has two sprite states.
        rs.tp_goal = Mul("tp_goal", g.transform, 2);
        rs.tp_pointer = Sr("tp_pointer", g.transform).gameObject;
        // The cursor is a live object rather than a template, so it is not hidden below.
        rs.cursor = Sr("cursor", g.transform).transform;
        rs.tp_dot.SetActive(false);
        rs.tp_tinyDot.SetActive(false);
        rs.tp_goal.SetActive(false);
        rs.tp_pointer.SetActive(false);
        return g;
    }

    static GameObject StickRotateContent()
    {
        var g = Obj("content");
        var ss = g.AddComponent<StickRotateScript>();
        var arm = Obj("tp_arm", g.transform).AddComponent<StickArm>();
        arm.sr_bar = Sr("bar", arm.transform);
        arm.sr_ring = Sr("ring", arm.transform);
        arm.sr_core = Sr("core", arm.transform);
        // The arm's core renderer starts disabled while the bar and ring show.
        arm.sr_core.enabled = false;
        arm.end_point = Obj("end_point", arm.transform).transform;
        // Four arm colors: red, yellow, green and black.
        arm.colors = new Color[] { new Color(1, 0, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 0, 0) };
        ss.tp_arm = arm;
        ss.tp_goal = Mul("tp_goal", g.transform, 2);
        arm.gameObject.SetActive(false);
        ss.tp_goal.SetActive(false);
        return g;
    }

    static GameObject RedBlockContent()
    {
        var g = Obj("content");
        var rs = g.AddComponent<RedBlockScript>();
        // The board is a container the script fills, so it stays active.
        rs.board = Obj("board", g.transform).transform;
        rs.tp_block = Sr("tp_block", g.transform).gameObject;
        rs.tp_red = Sr("tp_red", g.transform).gameObject;
        rs.tp_bgDot = Sr("tp_bgDot", g.transform).gameObject;
        // The red template is tinted pure red once, here.
        rs.tp_red.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
        rs.tp_block.SetActive(false);
        rs.tp_red.SetActive(false);
        rs.tp_bgDot.SetActive(false);
        return g;
    }
}
