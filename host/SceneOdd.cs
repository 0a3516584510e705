using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Content of the held-button and odd levels: ThreeDevice, Fez, RPS, Icons.
/// </summary>
public static partial class Scene
{
    static GameObject DeviceContent()
    {
        var g = Obj("device");
        var ds = g.AddComponent<DeviceScript>();
        ds.tp_bar = Obj("tp_bar", g.transform).AddComponent<DeviceBar>();
        Sr("frame", ds.tp_bar.transform);
        ds.tp_bar.sr_fill = Sr("fill", ds.tp_bar.transform);
        ds.tp_bar.gameObject.SetActive(false);
        return g;
    }

    /// <summary>
    /// Four holes round the ring; wheel 0 has blocks on two sides, wheels 1 and 2 on one, all at
    /// the top: two holes are left open.
    /// </summary>
    static GameObject FezContent()
    {
        var g = Obj("fez");
        // Inactive while its fields are set, so Awake sees them as the inspector left them.
        g.SetActive(false);
        var fs = g.AddComponent<FezScript>();
        fs.wheels = new List<Transform>();
        fs.blocks = new List<string> { "1100", "1000", "1000" };
        for (int s = 0; s < 4; s++)
            Sr("hole" + s, g.transform).transform.localPosition = Quaternion.Euler(0, 0, 90 * s) * new Vector3(0, 2.5f);
        for (int i = 0; i < 3; i++)
        {
            var w = Obj("wheel" + i, g.transform).transform;
            for (int k = 0; k < 4; k++)
                if (fs.blocks[i][k] == '1')
                    Sr("block" + k, w).transform.localPosition = Quaternion.Euler(0, 0, 90 * k) * new Vector3(0, 2.5f);
            fs.wheels.Add(w);
        }
        return g;
    }

    static GameObject RPSContent()
    {
        var g = Obj("rps");
        var rs = g.AddComponent<RPSScript>();
        rs.mul_shown = Mul("shown", g.transform, 6).GetComponent<MulSp>();
        rs.mul_shown.transform.localPosition = new Vector2(0, 2);
        rs.mul_player = Mul("player", g.transform, 3).GetComponent<MulSp>();
        return g;
    }

    /// <summary>
    /// Three parts of four sprites each, stacked into one icon, and the three progress marks.
    /// </summary>
    static GameObject IconContent()
    {
        var g = Obj("icons");
        var ic = g.AddComponent<IconScript>();
        ic.parts = new List<MulSp>();
        ic.marks = new List<SpriteRenderer>();
        for (int i = 0; i < 3; i++)
        {
            ic.parts.Add(Mul("part" + i, g.transform, 4).GetComponent<MulSp>());
            var mk = Sr("mark" + i, g.transform);
            mk.transform.localPosition = new Vector2((i - 1) * 1.5f, 3);
            ic.marks.Add(mk);
        }
        return g;
    }
}
