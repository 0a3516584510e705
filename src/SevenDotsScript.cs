using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A row of seven dots between two walls, with the answer shown as small marks under it.
/// </summary>
public class SevenDotsScript : MonoBehaviour
{
    public const float CELL = 1.2f;
    public GameObject tp_dot;
    public GameObject tp_hint;
    public GameObject tp_wall;

    [HideInInspector]
    public List<SevenDotsDot> dots;
    [HideInInspector]
    public bool[] values;

    List<GameObject> walls;

    /// <summary>
    /// Index 3 is the middle; -1 and 7 are the places past the ends, where a wrapping dot slides in
    /// from.
    /// </summary>
    Vector2 getPos(float ind)
    {
        return new Vector2((ind - 3) * CELL, 0);
    }

    public void initDots(bool[] initValues, bool[] answerValues)
    {
        dots = new List<SevenDotsDot>();
        values = new bool[initValues.Length];

        for (int i = 0; i < initValues.Length; i++)
        {
            var g = Instantiate(tp_dot, transform);
            g.transform.localPosition = getPos(i);
            var dot = g.GetComponent<SevenDotsDot>();
            values[i] = initValues[i];
            dot.SetState(values[i], false, true);
            dots.Add(dot);

            g = Instantiate(tp_hint, transform);
            g.transform.localPosition = getPos(i) + new Vector2(0, -CELL);
            g.GetComponent<MulSp>().setSprite(answerValues[i] ? 1 : 0);
        }

        walls = new List<GameObject>();
        walls.Add(Instantiate(tp_wall, transform));
        walls[0].transform.localPosition = getPos(-0.5f);
        walls.Add(Instantiate(tp_wall, transform));
        walls[1].transform.localPosition = getPos(initValues.Length - 0.5f);

        // Hidden only after cloning, as in SimpleDot, so the clones stay active.
        tp_dot.SetActive(false);
        tp_hint.SetActive(false);
        tp_wall.SetActive(false);
    }

    public void flipValue(int ind)
    {
        values[ind] = !values[ind];
        dots[ind].SetState(values[ind], true);
    }

    /// <summary>
    /// The dot at ind takes value and slides home from the place fromInd.
    /// </summary>
    void slideIn(int ind, bool value, int fromInd)
    {
        values[ind] = value;
        var t = dots[ind].transform;
        t.DOKill();
        dots[ind].SetState(value, false, true);
        t.localPosition = getPos(fromInd);
        t.DOLocalMove(getPos(ind), 0.2f);
    }

    /// <summary>
    /// Every up dot steps one place left (or right) unless the wall stops it; a dot that runs into
    /// a stopped dot stops too, so the dots pile up against the wall and none is lost.
    /// Example: 0110010 moved left gives 1100100, and again 1101000.
    /// </summary>
    public void move(bool left)
    {
        int n = values.Length;
        int dir = left ? -1 : 1;

        // Walked from the wall they head for, so each dot ahead has already moved or stopped.
        for (int k = 0; k < n; k++)
        {
            int i = left ? k : n - 1 - k;
            int to = i + dir;
            if (values[i] && to >= 0 && to < n && !values[to])
            {
                slideIn(to, true, i);
                slideIn(i, false, i);
            }
        }
    }

    /// <summary>
    /// With the wall down the row is a ring: every dot steps one place and the end one comes back
    /// in at the other end. Example: 1000001 moved left gives 0000011.
    /// </summary>
    public void move_looped(bool left)
    {
        int n = values.Length;
        int dir = left ? -1 : 1;
        var old = (bool[])values.Clone();

        for (int i = 0; i < n; i++)
        {
            slideIn(i, old[(i - dir + n) % n], i - dir);
        }
    }

    /// <summary>
    /// Turns every dot over, up ones down and down ones up; no dot changes place.
    /// </summary>
    public void reverse()
    {
        for (int i = 0; i < values.Length; i++)
        {
            flipValue(i);
        }
    }

    public void SetWall(bool show)
    {
        foreach (var w in walls)
        {
            w.SetActive(show);
        }
    }

    public void Dance()
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].Dance();
        }
    }
}
