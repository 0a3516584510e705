using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Three rows of three dots. Dot (x, y) has the flat index y * 3 + x: row 0 is the top one, each
/// row read left to right.
/// </summary>
public class NineDot : MonoBehaviour
{
    public const float CELL = 1.6f;
    public GameObject tp_dot;

    [HideInInspector]
    public List<SimpleDotDot> dots;
    [HideInInspector]
    public bool[] values;

    /// <summary>
    /// Places past the edge (x or y of -1 or 3) are where a wrapping dot slides in from.
    /// </summary>
    Vector2 getPos(int x, int y)
    {
        return new Vector2((x - 1) * CELL, (1 - y) * CELL);
    }

    /// <summary>
    /// All nine dots start down.
    /// </summary>
    public void setUp()
    {
        dots = new List<SimpleDotDot>();
        values = new bool[9];

        for (int i = 0; i < 9; i++)
        {
            var g = Instantiate(tp_dot, transform);
            g.transform.localPosition = getPos(i % 3, i / 3);
            var dot = g.GetComponent<SimpleDotDot>();
            dot.SetState(false, false, true);
            dots.Add(dot);
        }
        // Hidden only after cloning, as in SimpleDot, so the clones stay active.
        tp_dot.SetActive(false);
    }

    public void FlipDot(int x, int y)
    {
        SetDot(y * 3 + x, !values[y * 3 + x]);
    }

    public void SetDot(int x, int y, bool value)
    {
        SetDot(y * 3 + x, value);
    }

    public void SetDot(int ind, bool value)
    {
        values[ind] = value;
        dots[ind].SetState(value, true);
    }

    /// <summary>
    /// The dot at ind takes value and slides home from the place at (fromX, fromY).
    /// </summary>
    void slideIn(int ind, bool value, int fromX, int fromY)
    {
        values[ind] = value;
        var t = dots[ind].transform;
        t.DOKill();
        dots[ind].SetState(value, false, true);
        t.localPosition = getPos(fromX, fromY);
        t.DOLocalMove(getPos(ind % 3, ind / 3), 0.2f);
    }

    /// <summary>
    /// Turns three dots round: the value at a goes to b, the one at b to c and the one at c to a.
    /// </summary>
    public void SwapDot3(int a, int b, int c)
    {
        bool va = values[a], vb = values[b], vc = values[c];
        slideIn(b, va, a % 3, a / 3);
        slideIn(c, vb, b % 3, b / 3);
        slideIn(a, vc, c % 3, c / 3);
    }

    /// <summary>
    /// Moves every dot dx right and dy down at once; a dot pushed off one edge comes back in at the
    /// other, so no dot is lost. Example: GlobalMove(1, 0) turns the row 110 into 011 and 001 into 100.
    /// </summary>
    public void GlobalMove(int dx, int dy)
    {
        var old = (bool[])values.Clone();
        for (int i = 0; i < 9; i++)
        {
            int x = i % 3, y = i / 3;
            int fx = (x - dx + 3) % 3, fy = (y - dy + 3) % 3;
            slideIn(i, old[fy * 3 + fx], x - dx, y - dy);
        }
    }

    public bool IsAllUp()
    {
        for (int i = 0; i < values.Length; i++)
        {
            if (!values[i]) return false;
        }
        return true;
    }
}
