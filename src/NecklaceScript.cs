using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A ring of slots that turns under a fixed cursor at its top. Units sit in slots; whenever units
/// move, every run of three or more neighbouring units of one type dies and leaves its slots empty.
/// </summary>
public class NecklaceScript : MonoBehaviour
{
    public const float RADIUS = 2.4f;

    public GameObject tp_dot;
    public GameObject tp_unit;
    public Transform tr_ring;

    public class Unit
    {
        public int type;
        public MulSp mul;
    }

    [HideInInspector]
    public Unit[] units;

    int cursor;
    float ringDeg;

    /// <summary>
    /// True once no living unit is left on the ring.
    /// </summary>
    public bool allDead
    {
        get
        {
            foreach (var u in units)
            {
                if (u != null) return false;
            }
            return true;
        }
    }

    int wrap(int ind)
    {
        return (ind % units.Length + units.Length) % units.Length;
    }

    /// <summary>
    /// Slot 0 is at the top and the slots go clockwise.
    /// </summary>
    Vector2 getPos(int ind)
    {
        return Quaternion.Euler(0, 0, -ind * 360f / units.Length) * new Vector3(0, RADIUS, 0);
    }

    public void setUpDots(int count)
    {
        units = new Unit[count];
        cursor = 0;
        ringDeg = 0;

        for (int i = 0; i < count; i++)
        {
            var g = Instantiate(tp_dot, tr_ring);
            g.SetActive(true);
            g.transform.localPosition = getPos(i);
        }
        tp_dot.SetActive(false);
        tp_unit.SetActive(false);
    }

    public void addUnit(int ind, int type)
    {
        var g = Instantiate(tp_unit, tr_ring);
        g.SetActive(true);
        g.transform.localPosition = getPos(ind);
        var u = new Unit();
        u.type = type;
        u.mul = g.GetComponent<MulSp>();
        u.mul.setSprite(type);
        units[ind] = u;
    }

    /// <summary>
    /// The cursor steps dir slots along the ring; the ring turns so that slot comes under it.
    /// </summary>
    public void moveRing(int dir)
    {
        cursor = wrap(cursor + dir);
        ringDeg += dir * 360f / units.Length;
        tr_ring.DOKill();
        tr_ring.DOLocalRotate(new Vector3(0, 0, ringDeg), 0.2f);
    }

    public bool isCursorEmpty()
    {
        return units[cursor] == null;
    }

    /// <summary>
    /// The slots on both sides of the cursor trade what they hold.
    /// </summary>
    public void swapAroundCursor()
    {
        int a = wrap(cursor - 1), b = wrap(cursor + 1);
        var u = units[a];
        setUnit(a, units[b]);
        setUnit(b, u);
        check();
    }

    /// <summary>
    /// The three slots at the cursor roll one step back: the cursor's unit goes to the slot before
    /// it, the next one comes under the cursor and the one before jumps round to the next slot.
    /// </summary>
    public void loopAroundCursor()
    {
        int a = wrap(cursor - 1), b = wrap(cursor + 1);
        var u = units[a];
        setUnit(a, units[cursor]);
        setUnit(cursor, units[b]);
        setUnit(b, u);
        check();
    }

    /// <summary>
    /// Pushes the cursor's unit one slot along dir, with the whole row of units in front of it, into
    /// the first empty slot. Fails when the cursor is empty or no slot is free.
    /// </summary>
    public bool push(int dir)
    {
        if (isCursorEmpty()) return false;
        int k = 0;
        while (units[wrap(cursor + dir * k)] != null)
        {
            k++;
            if (k >= units.Length) return false;
        }
        for (int j = k; j > 0; j--)
        {
            setUnit(wrap(cursor + dir * j), units[wrap(cursor + dir * (j - 1))]);
        }
        units[cursor] = null;
        check();
        return true;
    }

    /// <summary>
    /// The cursor's unit splits in two halves of its type that land on the slots on both sides,
    /// crushing what was there, and leave the cursor's slot empty.
    /// </summary>
    public void divide()
    {
        var u = units[cursor];
        if (u == null) return;
        int a = wrap(cursor - 1), b = wrap(cursor + 1);
        var from = getPos(cursor);
        foreach (int ind in new[] { a, b })
        {
            kill(ind);
            addUnit(ind, u.type);
            units[ind].mul.transform.localPosition = from;
            units[ind].mul.transform.DOLocalMove(getPos(ind), 0.2f);
        }
        units[cursor] = null;
        Destroy(u.mul.gameObject);
        check();
    }

    void setUnit(int ind, Unit u)
    {
        units[ind] = u;
        if (u == null) return;
        u.mul.transform.DOKill();
        u.mul.transform.DOLocalMove(getPos(ind), 0.2f);
    }

    void kill(int ind)
    {
        var u = units[ind];
        if (u == null) return;
        units[ind] = null;
        u.mul.transform.DOScale(0, 0.3f).SetDelay(0.2f);
    }

    int sameRun(int ind)
    {
        int len = 1;
        for (int d = -1; d <= 1; d += 2)
        {
            for (int k = 1; len < units.Length; k++)
            {
                var u = units[wrap(ind + d * k)];
                if (u == null || u.type != units[ind].type) break;
                len++;
            }
        }
        return len;
    }

    void check()
    {
        var dying = new List<int>();
        for (int i = 0; i < units.Length; i++)
        {
            if (units[i] != null && sameRun(i) >= 3) dying.Add(i);
        }
        if (dying.Count > 0) SoundLib.self.play(SoundLib.sid_POS_1);
        foreach (var i in dying)
        {
            kill(i);
        }
    }
}
