using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class RedBlockScript : MonoBehaviour
{
    public const float CELL = 1f;

    public GameObject tp_block;
    public GameObject tp_red;
    public GameObject tp_bgDot;
    /// <summary>
    /// Holds every piece; autoPosOverallPos moves it, never the pieces.
    /// </summary>
    public Transform board;

    int width, height;
    Dictionary<Inctor2, GameObject> blocks;
    GameObject red;
    Inctor2 redPos;

    /// <summary>
    /// Cell i of the pattern sits at (i % width, i / width); 1 is a block. The block on start is the
    /// red one, the one the buttons move.
    /// </summary>
    public void initPattern(int width_, ref int[] ary, Inctor2 start)
    {
        width = width_;
        height = ary.Length / width;
        blocks = new Dictionary<Inctor2, GameObject>();

        for (int i = 0; i < ary.Length; i++)
        {
            var pos = new Inctor2(i % width, i / width);
            if (ary[i] == 0 || pos == start) continue;
            blocks.Add(pos, addPiece(tp_block, pos));
        }
        redPos = start;
        red = addPiece(tp_red, start);

        autoPosOverallPos(0);
    }

    public void CreateBGDots()
    {
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                addPiece(tp_bgDot, new Inctor2(x, y));
            }
        }
    }

    GameObject addPiece(GameObject tp, Inctor2 pos)
    {
        var g = Instantiate(tp, board);
        g.SetActive(true);
        g.transform.localPosition = pos * CELL;
        return g;
    }

    /// <summary>
    /// The red block slides along dir over empty cells until it runs into a block and takes its
    /// place, the block going away. With no block ahead before the board's edge, nothing moves.
    /// </summary>
    public bool move(Inctor2 dir)
    {
        Inctor2 hit;
        if (!findHit(dir, out hit)) return false;

        var g = blocks[hit];
        blocks.Remove(hit);
        g.transform.DOScale(0, 0.2f).SetDelay(0.2f);

        redPos = hit;
        red.transform.DOLocalMove(hit * CELL, 0.3f);
        return true;
    }

    bool findHit(Inctor2 dir, out Inctor2 hit)
    {
        hit = redPos + dir;
        while (hit.x >= 0 && hit.x < width && hit.y >= 0 && hit.y < height)
        {
            if (blocks.ContainsKey(hit)) return true;
            hit = hit + dir;
        }
        return false;
    }

    /// <summary>
    /// Centres the board on the box around the blocks still there, the red one included.
    /// </summary>
    public void autoPosOverallPos(float time)
    {
        Inctor2 min = redPos, max = redPos;
        foreach (var p in blocks.Keys)
        {
            min = new Inctor2(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
            max = new Inctor2(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
        }
        board.DOKill();
        board.DOLocalMove((min + max) * (-0.5f * CELL), time);
    }

    public bool hasLeftOne()
    {
        return blocks.Count == 0;
    }

    public bool canMove()
    {
        Inctor2 hit;
        return findHit(new Inctor2(1, 0), out hit) || findHit(new Inctor2(-1, 0), out hit)
            || findHit(new Inctor2(0, 1), out hit) || findHit(new Inctor2(0, -1), out hit);
    }
}
