/*
 * Runs a two-column puzzle of on/off units: a left column and a mirrored right column. Each column
 * is backed by a bool array and a list of MulSp views kept at the same indices. Roll rotates rows
 * within one column, Swap exchanges rows across the columns, and isAllRight checks that each
 * column holds a single value throughout. Init must run first to size the arrays and place the
 * units. AddSign marks swap rows, and UpdateAllPos then moves the existing units to their nudged
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SlideScript : MonoBehaviour
{
    public const float posX_column = 1.5f;
    public const float cellY = 1f;
    float totalY;

    public GameObject tp_slideUnit;
    public GameObject tp_sign;

    public int column_size;

    [HideInInspector]
    public bool[] values_L;
    [HideInInspector]
    public bool[] values_R;

    List<MulSp> list_L;
    List<MulSp> list_R;

    public List<int> swapPoses = new List<int>();

    private Vector2 getPos(bool left,int ind)
    {
        // Rows are centred on the origin. For column_size 5, totalY is 2, so index 0 sits at y -2
        // and index 4 at y 2. A row listed in swapPoses is pulled 0.3 toward the centre line.
        var pv = new Vector2((left ? -1 : 1) * posX_column, ind * cellY - totalY);
        if (swapPoses.Contains(ind))
            pv = pv + new Vector2(left?0.3f:-0.3f,0);

        return pv;
    }

    public void Init(int column_size_)
    {
        // swapPoses is cleared before the units are placed, so no unit starts out nudged.
        swapPoses = new List<int>();

        tp_sign.SetActive(false);

        column_size = column_size_;
        totalY = cellY * (column_size - 1) * 0.5f;
        list_L = new List<MulSp>();
        list_R = new List<MulSp>();
        values_L = new bool[column_size];
        values_R = new bool[column_size];

        for (int i = 0; i < column_size; i++)
        {
            var g = GameObject.Instantiate(tp_slideUnit);
            g.transform.SetParent(this.transform);
            g.transform.localPosition = getPos(true, i);
            var mult = g.GetComponent<MulSp>();
            list_L.Add(mult);
            
            g = GameObject.Instantiate(tp_slideUnit);
            g.transform.SetParent(this.transform);
            g.transform.localPosition = getPos(false, i);
            // A negative x scale mirrors the right-hand units, and Dance keeps the mirror by
            // tweening them to negative widths.
            g.transform.localScale = new Vector3(-1, 1, 1);
            mult = g.GetComponent<MulSp>();
            list_R.Add(mult);
        }

        tp_slideUnit.gameObject.SetActive(false);
    }

    public void SetValue(bool left, int ind, bool value)
    {
        if (left)
        {
            values_L[ind] = value;
            list_L[ind].setSprite(value?1:0);

        }else
        {
            values_R[ind] = value;
            list_R[ind].setSprite(value ? 1 : 0);
        }
    }

    public void AddSign(int pos)
    {
        // pos counts from the centre row. For column_size 5, num is 2, so pos -1 marks row 1, and
        // its sign at y -1 lines up with getPos for that row. With an even column_size the sign
        // and its row are half a cell apart.
        int num = (column_size-1) / 2;
        swapPoses.Add(num+pos);
        var g = GameObject.Instantiate(tp_sign);
        g.SetActive(true);
        g.transform.SetParent(this.transform);
        g.transform.localPosition = new Vector2(0, pos*cellY);
    }

    /// <summary>
    /// Only rows in swapPoses are repositioned, because only they differ from the spot Init gave
    /// them.
    /// </summary>
    public void UpdateAllPos()
    {
        for (int i = 0; i < column_size; i++)
        {
            if (swapPoses.Contains(i))
            {
                var mul_l = list_L[i];
                var mul_r = list_R[i];
                mul_l.transform.localPosition = getPos(true, i);
                mul_r.transform.localPosition = getPos(false, i);
            }

        }
    }

    /// <summary>
    /// Shifts a column's values down one index and wraps the first value to the end, so a, b, c
    /// becomes b, c, a. The views stay at their indices: each takes its new sprite, jumps to the
    /// slot above and slides down. The last view starts at row 0 and slides up across the whole
    /// column.
    /// </summary>
    public void Roll(bool left)
    {
        bool val;

        if (left) val = values_L[0];
        else val = values_R[0];

        for (int i = 0; i < column_size - 1; i++)
        {
            if (left)
            {
                values_L[i] = values_L[i+1];
                list_L[i].setSprite(values_L[i] ? 1 : 0);
                list_L[i].transform.localPosition = getPos(left, i+1);
                list_L[i].transform.DOLocalMove(getPos(left, i),0.1f);
            }
            else
            {
                values_R[i] = values_R[i+1];
                list_R[i].setSprite(values_R[i] ? 1 : 0);
                list_R[i].transform.localPosition = getPos(left, i+1);
                list_R[i].transform.DOLocalMove(getPos(left, i), 0.1f);
            }
        }
        if (left)
        {
            values_L[column_size - 1] = val;
            list_L[column_size - 1].setSprite(values_L[column_size - 1] ? 1 : 0);
            list_L[column_size - 1].transform.localPosition = getPos(left, 0);
            list_L[column_size - 1].transform.DOLocalMove(getPos(left, column_size - 1), 0.2f);
        }
        else
        {
            values_R[column_size - 1] = val;
            list_R[column_size - 1].setSprite(values_R[column_size - 1] ? 1 : 0);
            list_R[column_size - 1].transform.localPosition = getPos(left, 0);
            list_R[column_size - 1].transform.DOLocalMove(getPos(left, column_size - 1), 0.2f);
        }
    }

    public void Swap(int num)
    {
        var c = (column_size - 1) / 2;
        // Rows are counted from the centre index c. num 5 swaps c-2 through c+2, num 3 swaps c-1
        // through c+1, and num 2 swaps c-1 and c+1 but not c. Any other num does nothing. The
        // column must be big enough for the chosen num, for example at least 5 rows for num 5.
        if (num == 5) {
            swapAt(c);
            swapAt(c - 1);
            swapAt(c + 1);
            swapAt(c - 2);
            swapAt(c + 2);
        }
        if (num == 2)
        {
            swapAt(c+1);
            swapAt(c-1);
        }
        if (num == 3)
        {
            swapAt(c);
            swapAt(c - 1);
            swapAt(c + 1);
        }

    }

    /// <summary>
    /// Exchanges one row's values between the columns. Each view jumps to the other column's spot
    /// and slides back, so the value seems to cross over.
    /// </summary>
    private void swapAt(int ind)
    {
        var v = values_L[ind];
        values_L[ind]=values_R[ind];
        values_R[ind] = v;

        list_L[ind].setSprite(values_L[ind] ? 1 : 0);
        list_R[ind].setSprite(values_R[ind] ? 1 : 0);

        list_L[ind].transform.localPosition = getPos(false, ind);
        list_L[ind].transform.DOLocalMove(getPos(true, ind),0.2f);

        list_R[ind].transform.localPosition = getPos(true, ind);
        list_R[ind].transform.DOLocalMove(getPos(false, ind), 0.2f);
    }

    /// <summary>
    /// True when each column is uniform on its own, even if the two columns differ; an all-on left
    /// column and an all-off right column pass.
    /// </summary>
    public bool isAllRight()
    {
        var jj = values_L[0];
        foreach (var b in values_L) {
            if (b != jj) return false;
        }

        jj = values_R[0];
        foreach (var b in values_R)
        {
            if (b != jj) return false;
        }

        return true;

    }

    /// <summary>
    /// Both columns shrink after 0.3 s and spring back elastically from 0.6 s.
    /// </summary>
    public void Dance()
    {
        foreach (var mult in list_L)
        {
            mult.transform.DOScaleX(0.5f, 0.3f).SetDelay(0.3f);
            mult.transform.DOScaleX(1, 1.5f).SetEase(Ease.OutElastic).SetDelay(0.3f + 0.3f);
        }
        foreach (var mult in list_R)
        {
            mult.transform.DOScaleX(-0.5f, 0.3f).SetDelay(0.3f);
            mult.transform.DOScaleX(-1, 1.5f).SetEase(Ease.OutElastic).SetDelay(0.3f + 0.3f);
        }

    }


}
