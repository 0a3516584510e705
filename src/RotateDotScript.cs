using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class RotateDotScript : MonoBehaviour
{
    public const float CELL = 0.8f;
    /// <summary>
    /// Dots must stay on the 7 by 7 grid, from -SIZE to SIZE on both axes.
    /// </summary>
    public const int SIZE = 3;

    public GameObject tp_dot;
    public GameObject tp_tinyDot;
    public GameObject tp_goal;
    public GameObject tp_pointer;
    /// <summary>
    /// Ring on the dot the others turn around.
    /// </summary>
    public Transform cursor;

    List<GameObject> dotList;
    List<Inctor2> dotPoses;
    List<MulSp> goalList;
    List<Inctor2> goalPoses;
    List<bool> goalDone;
    List<Inctor2> pointerPoses;
    List<Inctor2> pointerDirs;

    Inctor2 initPos;
    int cursorIndex;
    int cursorTurns;

    /// <summary>
    /// True once every goal has had a dot on it; a goal stays done when the dot moves on.
    /// </summary>
    [HideInInspector]
    public bool allDone;

    Inctor2[] dirs = new Inctor2[] { new Inctor2(0, 1), new Inctor2(1, 0), new Inctor2(0, -1), new Inctor2(-1, 0) };

    public void init()
    {
        dotList = new List<GameObject>();
        dotPoses = new List<Inctor2>();
        goalList = new List<MulSp>();
        goalPoses = new List<Inctor2>();
        goalDone = new List<bool>();
        pointerPoses = new List<Inctor2>();
        pointerDirs = new List<Inctor2>();
        allDone = false;
    }

    GameObject add(GameObject tp, Inctor2 pos)
    {
        var g = Instantiate(tp, transform);
        g.SetActive(true);
        g.transform.localPosition = pos * CELL;
        return g;
    }

    public void setInitPos(int x, int y)
    {
        initPos = new Inctor2(x, y);
    }

    /// <summary>
    /// Dots are placed relative to the start cell given by setInitPos.
    /// </summary>
    public void addDot(int x, int y)
    {
        var pos = initPos + new Inctor2(x, y);
        dotList.Add(add(tp_dot, pos));
        dotPoses.Add(pos);
    }

    public void addTinyDot(int x, int y)
    {
        add(tp_tinyDot, new Inctor2(x, y));
    }

    public void addGoal(int x, int y)
    {
        var pos = new Inctor2(x, y);
        goalList.Add(add(tp_goal, pos).GetComponent<MulSp>());
        goalPoses.Add(pos);
        goalDone.Add(false);
    }

    /// <summary>
    /// An arrow on cell (x, y) pointing dir: 0 up, 1 right, 2 down, 3 left. A turn that leaves a dot
    /// on it pushes all dots one cell that way, if they stay on the grid.
    /// </summary>
    public void addPointer(int x, int y, int dir)
    {
        var g = add(tp_pointer, new Inctor2(x, y));
        g.transform.localRotation = Quaternion.Euler(0, 0, -90 * dir);
        pointerPoses.Add(new Inctor2(x, y));
        pointerDirs.Add(dirs[dir]);
    }

    public void setCursorIndex(int ind)
    {
        cursorIndex = ind;
        cursor.DOKill();
        cursor.DOLocalMove(dotPoses[ind] * CELL, 0.2f);
    }

    /// <summary>
    /// Picks the next (or previous) dot as the centre, wrapping round the dots.
    /// </summary>
    public void switchCenter(bool next)
    {
        setCursorIndex((cursorIndex + (next ? 1 : dotList.Count - 1)) % dotList.Count);
    }

    /// <summary>
    /// Turns all dots a quarter round the centre dot. A turn that would take a dot off the grid is
    /// refused and the dots shake.
    /// </summary>
    public void rotateCursor(bool clockwise)
    {
        var c = dotPoses[cursorIndex];
        var poses = new List<Inctor2>();
        foreach (var p in dotPoses)
        {
            var d = p - c;
            poses.Add(c + (clockwise ? new Inctor2(d.y, -d.x) : new Inctor2(-d.y, d.x)));
        }
        if (!onGrid(poses))
        {
            foreach (var item in dotList)
            {
                item.transform.DOKill();
                item.transform.localScale = Vector3.one;
                item.transform.DOShakeScale(0.3f, 0.4f, 10, 90);
            }
            SoundLib.self.playSwitchNeg();
            return;
        }

        cursorTurns += clockwise ? 1 : -1;
        cursor.DOLocalRotate(new Vector3(0, 0, -90 * cursorTurns), 0.3f);
        moveTo(poses, 0);

        for (int i = 0; i < pointerPoses.Count; i++)
        {
            if (!poses.Contains(pointerPoses[i])) continue;
            var pushed = new List<Inctor2>();
            foreach (var p in poses) pushed.Add(p + pointerDirs[i]);
            if (onGrid(pushed))
            {
                moveTo(pushed, 0.3f);
                cursor.DOLocalMove(pushed[cursorIndex] * CELL, 0.3f).SetDelay(0.3f);
            }
            break;
        }
    }

    bool onGrid(List<Inctor2> poses)
    {
        foreach (var p in poses)
        {
            if (Mathf.Abs(p.x) > SIZE || Mathf.Abs(p.y) > SIZE) return false;
        }
        return true;
    }

    /// <summary>
    /// Moves the dots and marks the goals they land on.
    /// </summary>
    void moveTo(List<Inctor2> poses, float delay)
    {
        for (int i = 0; i < dotList.Count; i++)
        {
            dotPoses[i] = poses[i];
            dotList[i].transform.DOLocalMove(poses[i] * CELL, 0.3f).SetDelay(delay);
        }

        allDone = true;
        for (int i = 0; i < goalPoses.Count; i++)
        {
            if (dotPoses.Contains(goalPoses[i])) goalDone[i] = true;
            goalList[i].setSprite(goalDone[i] ? 1 : 0);
            allDone &= goalDone[i];
        }
    }
}
