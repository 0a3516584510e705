using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A row of tiles. A value's size picks the tile's sprite and a negative value shows it mirrored,
/// so 1 and -1 look alike while 2 and -2 do not.
/// </summary>
public class MirrorScript : MonoBehaviour
{
    public const float SPAN = 1.2f;

    public GameObject tp_stat;

    [HideInInspector]
    public List<int> list_stat;
    protected List<MulSp> list_icon;

    Vector2 getPos(int ind)
    {
        return new Vector2((ind - (list_stat.Count - 1) * 0.5f) * SPAN, 0);
    }

    public void init()
    {
        list_stat = new List<int>();
        list_icon = new List<MulSp>();
        tp_stat.SetActive(false);
    }

    public void initAdd(int value)
    {
        var g = Instantiate(tp_stat, transform);
        g.SetActive(true);
        list_stat.Add(value);
        list_icon.Add(g.GetComponent<MulSp>());
        SetValue(list_stat.Count - 1, value);
    }

    /// <summary>
    /// Puts every tile on its slot, the row centred on x = 0.
    /// </summary>
    public void repos()
    {
        for (int i = 0; i < list_icon.Count; i++)
        {
            list_icon[i].transform.DOKill();
            list_icon[i].transform.localPosition = getPos(i);
        }
    }

    /// <summary>
    /// The tiles at a and b trade places, sliding to each other's slot.
    /// </summary>
    public void swapPlace(int a, int b)
    {
        var v = list_stat[a];
        list_stat[a] = list_stat[b];
        list_stat[b] = v;
        var icon = list_icon[a];
        list_icon[a] = list_icon[b];
        list_icon[b] = icon;
        slide(a, a);
        slide(b, b);
    }

    /// <summary>
    /// The tiles dist slots left and right of center trade places through the mirror at center and
    /// come out mirrored. Nothing happens when one of them is outside the row.
    /// </summary>
    public void doMirror(int center, int dist)
    {
        int a = center - dist, b = center + dist;
        if (a < 0 || b >= list_stat.Count) return;
        swapPlace(a, b);
        SetValue(a, mirrored(list_stat[a]));
        SetValue(b, mirrored(list_stat[b]));
    }

    protected virtual int mirrored(int value)
    {
        return -value;
    }

    public virtual void SetValue(int ind, int value)
    {
        list_stat[ind] = value;
        list_icon[ind].setSprite(Mathf.Abs(value));
        list_icon[ind].transform.DOScaleX(value < 0 ? -1 : 1, 0.2f);
    }

    /// <summary>
    /// Tiles from a to b each move one slot right; the one at b wraps round to a.
    /// </summary>
    public void Flow(int a, int b)
    {
        list_stat.Insert(a, list_stat[b]);
        list_stat.RemoveAt(b + 1);
        list_icon.Insert(a, list_icon[b]);
        list_icon.RemoveAt(b + 1);
        slide(a, b);
    }

    /// <summary>
    /// Tiles from a to b each move one slot left; the one at a wraps round to b.
    /// </summary>
    public void FlowReverse(int a, int b)
    {
        list_stat.Insert(b + 1, list_stat[a]);
        list_stat.RemoveAt(a);
        list_icon.Insert(b + 1, list_icon[a]);
        list_icon.RemoveAt(a);
        slide(a, b);
    }

    void slide(int a, int b)
    {
        for (int i = a; i <= b; i++)
        {
            list_icon[i].transform.DOLocalMove(getPos(i), 0.2f);
        }
    }
}
