/*
 * Runs a grid puzzle in which nodes slide along drawn line segments until every target dot is
 * covered. AddLine draws a segment and records each unit step of it in moveBookH or moveBookV, and
 * TryMoveNode checks those books to allow or refuse a one-cell move. The move methods shift the
 * nodes, then CheckUp relights the dots and may set levelComplete. Init must run before any Add
 * call, because it creates the books and lists and stores the offset used to turn grid cells into
 * local positions.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ShortLineScript : MonoBehaviour
{
    public LineRenderer tp_line;
    public ShortLineNode tp_node;
    public SpriteRenderer tp_dot;
    public List<ShortLineNode> nodes;
    public List<ShortLineDot> list_dots;

    /// <summary>
    /// Each key marks one unit segment by one of its ends. TryMoveNode reads a key as the left end
    /// of the step for moveBookH and as the lower end for moveBookV.
    /// </summary>
    public Dictionary<Inctor2, bool> moveBookH;
    public Dictionary<Inctor2, bool> moveBookV;

    public const float CELL = 1.5f;
    private Vector2 general_offset;

    [HideInInspector]
    public bool levelComplete;

    public void Init(Vector2 offset_)
    {
        general_offset = offset_;

        moveBookH = new Dictionary<Inctor2, bool>();
        moveBookV = new Dictionary<Inctor2, bool>();
        nodes = new List<ShortLineNode>();
        list_dots = new List<ShortLineDot>();

        levelComplete = false;
    }

    public void AddLine(Inctor2 p1, Inctor2 p2)
    {
        var g = Instantiate(tp_line.gameObject,transform);
        g.SetActive(true);
        var line = g.GetComponent<LineRenderer>();
        line.positionCount = 2;
        line.SetPosition(0, (p1+general_offset) * CELL);
        line.SetPosition(1, (p2 + general_offset) * CELL);

        // dir is reduced to a unit step on each axis and ac becomes the length in cells. For p1
        // (0,0) and p2 (3,0), dir becomes (1,0), ac is 3, and moveBookH gets (0,0), (1,0) and
        // (2,0), the left ends of the three unit steps.
        var dir = p2 - p1;
        var ac = Mathf.Abs(dir.x)+ Mathf.Abs(dir.y);

        if (dir.x != 0) dir.x /= Mathf.Abs(dir.x);
        if (dir.y != 0) dir.y /= Mathf.Abs(dir.y);

        // A segment with both axes nonzero goes into neither book, so it is drawn but can never be
        // walked. Dictionary.Add throws if a segment overlaps one already stored in the same book.
        if (dir.x == 0)
        {
            for (int i = 0; i < ac; i++)
            {
                moveBookV.Add(p1 + dir*i, true);
            }
        }

        if (dir.y == 0)
        {
            for (int i = 0; i < ac; i++)
            {
                moveBookH.Add(p1 + dir * i, true);
            }
        }
    }

    public void AddLine_Right(Inctor2 p1,int len)
    {

    }
    public void AddLine_Up(Inctor2 p1, int len)
    {

    }

    public void AddNode(string nickName,Inctor2 pos,bool faceLeft=false)
    {
        var g = Instantiate(tp_node.gameObject, transform);
        g.SetActive(true);
        var node = g.GetComponent<ShortLineNode>();
        node.pos = pos;
        g.transform.localPosition = (pos + general_offset) * CELL;
        nodes.Add(node);
    }

    public void AddDot(Inctor2 pos)
    {
        var g = Instantiate(tp_dot.gameObject, transform);
        g.SetActive(true);
        g.transform.localPosition = (pos + general_offset) * CELL;
        var dot = g.GetComponent<ShortLineDot>();
        dot.pos = pos;

        list_dots.Add(dot);
    }

    /// <summary>
    /// Every node moves one cell vertically, up or down as toUp says. A blocked node calls flip and
    /// retries using the toUp value read afterwards. It stays put if that second try also fails.
    /// </summary>
    public void MoveAll_Go()
    {
        foreach (var n_v in nodes) {
            bool success ;
            if (n_v.toUp) success = TryMoveNode(n_v, new Inctor2(0, 1));
            else success = TryMoveNode(n_v, new Inctor2(0, -1));

            if (!success)
            {
                n_v.flip();
                if (n_v.toUp) success = TryMoveNode(n_v, new Inctor2(0, 1));
                else success = TryMoveNode(n_v, new Inctor2(0, -1));
            }

        }

        CheckUp();

    }
    /// <summary>
    /// Nodes move independently, so several can end on the same cell. A direction that is not a
    /// unit axis step moves no node.
    /// </summary>
    public void MoveAll(Inctor2 dir)
    {
        foreach (var n_v in nodes)
        {
            TryMoveNode(n_v,dir);
        }

        CheckUp();
    }

    /// <summary>
    /// Snapshot of node positions in nodes order, which setValues restores.
    /// </summary>
    public Inctor2[] getValues()
    {
        Inctor2[] poses = new Inctor2[nodes.Count];
        for (int i = 0; i < poses.Length; i++)
        {
            poses[i] = nodes[i].pos;
        }
        return poses;
    }

    public void setValues(Inctor2[] values)
    {
        // values is matched to nodes by index, so it must not be longer than nodes. Each node's
        // running tweens are killed, then a zero-length tween snaps it into place.
        for (int i = 0; i < values.Length; i++)
        {
            nodes[i].pos = values[i];
            nodes[i].transform.DOKill();
            nodes[i].transform.DOLocalMove(((nodes[i].pos+general_offset)*CELL),0);
        }
        CheckUp();
    }

    public bool TryMoveNode(ShortLineNode node, Inctor2 dir)
    {
        bool success = false;

        // Only the four unit directions can succeed. A move right from (2,0) needs key (2,0) in
        // moveBookH, and a move left from (2,0) needs key (1,0).
        var targetP = node.pos + dir;

        if (dir == new Inctor2(1, 0))
            success = (moveBookH.ContainsKey(node.pos));
        else if (dir == new Inctor2(-1, 0))
            success = (moveBookH.ContainsKey(targetP));
        else if (dir == new Inctor2(0, 1))
            success = (moveBookV.ContainsKey(node.pos));
        else if (dir == new Inctor2(0, -1))
            success = (moveBookV.ContainsKey(targetP));

        if (success)
        {
            // pos changes at once while the tween runs for half a second, so CheckUp sees the new
            // cell before the node arrives there.
            node.transform.DOLocalMove(((targetP + general_offset) * CELL), 0.5f);
            node.pos = targetP;
        }

        return success;
    }

    public void CheckUp()
    {
        foreach (var dot in list_dots)
        {
            dot.SetAsLit(false);
        }
        // sc counts dots that have at least one node on them. The break stops a dot from being
        // counted twice.
        int sc = 0;
        foreach (var dot in list_dots)
        {
            bool here = false;
            foreach (var n_v in nodes)
            {
                if (n_v.pos == dot.pos)
                {
                    dot.SetAsLit(true);
                    here = true;
                    sc++;
                    break;
                }
            }
            if (!here)
            {
                dot.SetAsLit(false);
            }
        }

        // Only Init clears levelComplete. With no dots, sc is 0 and the level counts as complete.
        if (sc >= list_dots.Count)
        {
            levelComplete = true;
        }

    }


}
