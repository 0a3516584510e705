/*
 * Builds the content for the Necklace, Mirror and ThankYou levels. The Mirror family shares one
 * builder whose sprite count differs per script type.
 */
using UnityEngine;

/// <summary>
/// Content templates of the ring and row families: Necklace, Mirror and ThankYou.
/// </summary>
public static partial class Scene
{
    static GameObject NecklaceContent()
    {
        var g = Obj("content");
        var ns = g.AddComponent<NecklaceScript>();
        ns.tr_ring = Obj("ring", g.transform).transform;
        // Both templates are children of the ring, so they follow its transform.
        ns.tp_dot = Sr("tp_dot", ns.tr_ring).gameObject;
        ns.tp_unit = Mul("tp_unit", ns.tr_ring, 4);
        // A fixed cursor at y = 3.2, placed here but not held in any field.
        Sr("cursor", g.transform).transform.localPosition = new Vector3(0, 3.2f, 0);
        return g;
    }

    static GameObject MirrorContent<T>(int sprites) where T : MirrorScript
    {
        var g = Obj("content");
        // The stat template's state count is the argument: 3 for Mirror levels and 9 for ThankYou.
        g.AddComponent<T>().tp_stat = Mul("tp_stat", g.transform, sprites);
        return g;
    }
}
