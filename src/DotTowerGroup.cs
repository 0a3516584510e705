using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// One tower of dots; dots[0] is the bottom one. sel holds the selected dots in the same order,
/// from the bottom up.
/// </summary>
public class DotTowerGroup : MonoBehaviour
{
    public const float SPAN = 0.6f;

    public GameObject tp_dot;
    public SpriteRenderer sr_capLine;

    public List<DotTowerDot> dots;
    public List<DotTowerDot> sel;

    /// <summary>
    /// Types are given from the bottom up.
    /// </summary>
    public void initDots(int[] types)
    {
        dots = new List<DotTowerDot>();
        sel = new List<DotTowerDot>();
        for (int i = 0; i < types.Length; i++)
        {
            var g = Instantiate(tp_dot, transform);
            g.SetActive(true);
            g.transform.localPosition = getPos(i);
            var d = g.GetComponent<DotTowerDot>();
            d.type = types[i];
            d.mul_type.setSprite(types[i]);
            dots.Add(d);
        }
    }

    Vector2 getPos(int ind)
    {
        return new Vector2(0, ind * SPAN);
    }

    /// <summary>
    /// Selects the highest dot not selected yet; false when every dot already is.
    /// </summary>
    public bool addSel()
    {
        if (sel.Count >= dots.Count) return false;
        var d = dots[dots.Count - 1 - sel.Count];
        d.setSel(true);
        sel.Insert(0, d);
        return true;
    }

    public bool addSelFromBottom()
    {
        if (sel.Count >= dots.Count) return false;
        var d = dots[sel.Count];
        d.setSel(true);
        sel.Add(d);
        return true;
    }

    public void clearSel()
    {
        foreach (var d in sel)
        {
            d.setSel(false);
        }
        sel.Clear();
    }

    /// <summary>
    /// The selected dots of from go on top of this tower in their order and stay selected here;
    /// from keeps them in its lists until its afterMoveOut.
    /// </summary>
    public void moveSelHere(DotTowerGroup from)
    {
        foreach (var d in from.sel)
        {
            d.transform.SetParent(transform);
            dots.Add(d);
            sel.Add(d);
        }
        repos();
    }

    public void afterMoveOut()
    {
        foreach (var d in sel)
        {
            dots.Remove(d);
        }
        sel.Clear();
    }

    /// <summary>
    /// Each selected dot of from trades places with the dot at the same height here. Where this
    /// tower has no dot at that height the dot just comes over and leaves a gap (null) in from,
    /// which fallDown closes. The dots that came here are selected here.
    /// </summary>
    public void swapToHere(DotTowerGroup from)
    {
        foreach (var d in from.sel)
        {
            int ind = from.dots.IndexOf(d);
            d.transform.SetParent(transform);
            if (ind < dots.Count)
            {
                dots[ind].transform.SetParent(from.transform);
                from.dots[ind] = dots[ind];
                dots[ind] = d;
            }
            else
            {
                from.dots[ind] = null;
                dots.Add(d);
            }
            sel.Add(d);
        }
    }

    public void fallDown()
    {
        dots.RemoveAll(d => d == null);
    }

    /// <summary>
    /// The bottom dot goes to the top; it is put just above the tower so repos drops it in.
    /// </summary>
    public void loopDown()
    {
        if (dots.Count == 0) return;
        var d = dots[0];
        dots.RemoveAt(0);
        dots.Add(d);
        d.transform.localPosition = getPos(dots.Count);
    }

    public void flashCapLine()
    {
        sr_capLine.DOKill();
        sr_capLine.color = Color.white;
        sr_capLine.DOFade(0.3f, 0.6f);
        SoundLib.self.playSwitchNeg();
    }

    public void repos()
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].transform.DOLocalMove(getPos(i), 0.2f);
        }
    }
}
