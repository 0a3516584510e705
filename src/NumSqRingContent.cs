using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Numbers on a grid of width by height cells. The goal is 1, 2, 3... in reading order: left to
/// right, top row first.
/// </summary>
public class NumSqRingContent : MonoBehaviour {
    public const float CELL = 1.3f;
    public static readonly Color COLOR_DONE = Color.white;
    public static readonly Color COLOR_OPEN = new Color(1, 1, 1, 0.4f);

    // A square sprite with a TextMesh child for its number.
    public GameObject tp_cell;
    public GameObject tp_hint;

    int width, height;
    int[] values;
    List<SpriteRenderer> list_cells;
    List<TextMesh> list_texts;
    // Cell indices of the outer ring, clockwise from the top-left corner.
    List<int> ring;

    Vector2 getPos(int col, int row) {
        return new Vector2((col - 0.5f * (width - 1)) * CELL, (0.5f * (height - 1) - row) * CELL);
    }

    Vector2 getPos(int ind) {
        return getPos(ind % width, ind / width);
    }

    public void Init(int width_, int height_) {
        width = width_;
        height = height_;
        values = new int[width * height];
        list_cells = new List<SpriteRenderer>();
        list_texts = new List<TextMesh>();
        for (int i = 0; i < values.Length; i++) {
            var go = Instantiate(tp_cell, transform);
            go.SetActive(true);
            go.transform.localPosition = getPos(i);
            list_cells.Add(go.GetComponent<SpriteRenderer>());
            list_texts.Add(go.transform.GetChild(0).GetComponent<TextMesh>());
        }

        ring = new List<int>();
        for (int c = 0; c < width; c++) ring.Add(c);
        for (int r = 1; r < height; r++) ring.Add(r * width + width - 1);
        for (int c = width - 2; c >= 0; c--) ring.Add((height - 1) * width + c);
        for (int r = height - 2; r > 0; r--) ring.Add(r * width);
    }

    /// <summary>
    /// Marks the goal number in a corner of the first count cells, enough to tell the order.
    /// </summary>
    public void SetUpHint(int count) {
        for (int i = 0; i < count; i++) {
            var go = Instantiate(tp_hint, transform);
            go.SetActive(true);
            go.transform.localPosition = getPos(i) + new Vector2(-0.4f, 0.4f) * CELL;
            go.GetComponent<TextMesh>().text = "" + (i + 1);
        }
    }

    public void SetUpData(int[] data) {
        for (int i = 0; i < values.Length; i++) {
            SetValue(i, data[i]);
        }
    }

    void SetValue(int ind, int value) {
        values[ind] = value;
        list_texts[ind].text = "" + value;
    }

    /// <summary>
    /// Each cell takes the value from src and is snapped to from, then tweened home, so the numbers
    /// appear to slide.
    /// </summary>
    void MoveFrom(int ind, int src, Vector2 from, int[] old) {
        SetValue(ind, old[src]);
        var tr = list_cells[ind].transform;
        tr.DOKill();
        tr.localPosition = from;
        tr.DOLocalMove(getPos(ind), 0.2f);
    }

    /// <summary>
    /// Turns the outer ring one cell, clockwise or not; an inner cell stays where it is.
    /// </summary>
    public void RingLoop(bool clockwise) {
        var old = (int[])values.Clone();
        var n = ring.Count;
        for (int i = 0; i < n; i++) {
            var src = ring[(i + (clockwise ? n - 1 : 1)) % n];
            MoveFrom(ring[i], src, getPos(src), old);
        }
    }

    /// <summary>
    /// Every row moves up one; the top row wraps to the bottom, sliding in from below the grid.
    /// </summary>
    public void MoveAllUp() {
        var old = (int[])values.Clone();
        for (int i = 0; i < values.Length; i++) {
            var row = i / width;
            var col = i % width;
            var src = ((row + 1) % height) * width + col;
            MoveFrom(i, src, getPos(col, row + 1), old);
        }
    }

    /// <summary>
    /// Lights each cell that holds its goal number; true when all of them do.
    /// </summary>
    public bool Check() {
        var done = true;
        for (int i = 0; i < values.Length; i++) {
            var ok = values[i] == i + 1;
            list_cells[i].color = ok ? COLOR_DONE : COLOR_OPEN;
            if (!ok) done = false;
        }
        return done;
    }
}
