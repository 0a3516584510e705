/*
 * Runs a ring puzzle whose slots sit clockwise around the border of a square, each holding an
 * integer value drawn by a cell sprite and a ring sprite. Init must run first, because it sets the
 * sizes and arrays that every other method indexes. Swap and Roll rearrange values with short
 * slide tweens and then refresh the rings, while SetValue changes only the cell. check later
 * clears every side filled with one nonzero value and sets levelDone once all slots are 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SqRingScript : MonoBehaviour {
    public const float CELL = 1.4f;
    public GameObject tp_cell;
    List<MulSp> list_cells;

    public GameObject tp_ring;
    List<MulSp> list_rings;

    [HideInInspector]
    public int[] values;

    int rowNumber = 4;
    int rowNumberM1, totalNumber;

    /// <summary>
    /// Walks clockwise from the top-left corner: the top edge rightward, the right edge down, the
    /// bottom edge leftward and the left edge up, each edge owning rowNumberM1 slots. For example,
    /// with rowNumber 4 (half 2.1), index 4 becomes 4-3=1 on the right edge, giving (2.1, 0.7).
    /// </summary>
    Vector2 getPos(int ind) {
        var half = 0.5f * (rowNumber - 1) * CELL;
        if (ind < rowNumberM1) return new Vector2(ind * CELL - half, (half));
        if (ind < rowNumberM1 * 2) {
            ind -= rowNumber - 1;
            return new Vector2(half, (-ind * CELL) + half);
        }
        if (ind < rowNumberM1 * 3) {
            ind -= (rowNumber - 1) * 2;
            return new Vector2((-ind * CELL) + half, -half);
        }
        ind -= (rowNumber - 1) * 3;
        return new Vector2(-half, ind * CELL - half);
    }


    /// <summary>
    /// Slots form the border of the square, four sides minus the shared corners, e.g. 12 for
    /// rowNumber 4. values, list_cells and list_rings all share these indices.
    /// </summary>
    public void Init(int rowNumber_) {
        rowNumber = rowNumber_;
        rowNumberM1 = rowNumber - 1;
        totalNumber = 4 * rowNumberM1;

        list_cells = new List<MulSp>();
        values = new int[totalNumber];

        list_rings = new List<MulSp>();
        for (var i = 0; i < totalNumber; i++) {
            var go = Instantiate(tp_cell, transform);
            go.SetActive(true);
            go.transform.localPosition = getPos(i);
            var cell = go.GetComponent<MulSp>();
            list_cells.Add(cell);

            var go2 = Instantiate(tp_ring, transform);
            go2.SetActive(true);
            go2.transform.localPosition = getPos(i);
            var cell2 = go2.GetComponent<MulSp>();
            list_rings.Add(cell2);
        }
    }

    public void UpdateRings() {
        for (var i = 0; i < totalNumber; i++) {
            list_rings[i].setSprite(values[i]);
        }
    }

    public void SetValue(int ind, int value) {
        values[ind] = value;
        list_cells[ind].setSprite(value);
    }

    /// <summary>
    /// Each cell is drawn with its new value at the other's spot and tweened home over 0.1 s, so
    /// the values appear to trade places.
    /// </summary>
    public void Swap(int posA, int posB) {
        var valTmp = values[posA];
        values[posA] = values[posB];
        values[posB] = valTmp;

        list_cells[posA].setSprite(values[posA]);
        list_cells[posB].setSprite(values[posB]);

        list_cells[posA].transform.localPosition = getPos(posB);
        list_cells[posA].transform.DOLocalMove(getPos(posA), 0.1f);
        list_cells[posB].transform.localPosition = getPos(posA);
        list_cells[posB].transform.DOLocalMove(getPos(posB), 0.1f);
        UpdateRings();
    }

    /// <summary>
    /// Shifts values one slot toward index 0 and wraps the first value to the end, so [a,b,…,l]
    /// becomes [b,…,l,a]. Each cell slides in from the slot its new value came from.
    /// </summary>
    public void Roll() {
        var valTmp = values[0];
        for (var i = 0; i < totalNumber - 1; i++) {
            values[i] = values[i + 1];
            list_cells[i].setSprite(values[i]);
            list_cells[i].transform.localPosition = getPos(i + 1);
            list_cells[i].transform.DOLocalMove(getPos(i), 0.1f);
        }
        values[totalNumber - 1] = valTmp;
        list_cells[totalNumber - 1].setSprite(values[totalNumber - 1]);
        list_cells[totalNumber - 1].transform.localPosition = getPos(0);
        list_cells[totalNumber - 1].transform.DOLocalMove(getPos(totalNumber - 1), 0.1f);
        UpdateRings();
    }

    /// <summary>
    /// Restarting the coroutine collapses calls made within 0.3 s into a single check that runs
    /// after the last call.
    /// </summary>
    public void check() {
        StopAllCoroutines();
        StartCoroutine(docheck());
    }

    IEnumerator docheck() {
        yield return new WaitForSeconds(0.3f);
        // Each range covers one side including both corners, so the fourth ends at rowNumberM1 *
        // 4, which subCheck wraps to slot 0.
        subCheck(0, rowNumberM1);
        subCheck(rowNumberM1, rowNumberM1 * 2);
        subCheck(rowNumberM1 * 2, rowNumberM1 * 3);
        subCheck(rowNumberM1 * 3, rowNumberM1 * 4);
        // Popped slots are cleared only now, so a corner shared by two full sides counts for both.
        foreach (var k in popped) values[k] = 0;
        popped.Clear();
        checkForLevelComplete();
    }
    /// <summary>
    /// Pops runs of equal values above 0 whose length reaches rowNumber. Each range holds exactly
    /// rowNumber slots, so only a side filled end to end with one value pops, playing one sound per
    /// side.
    /// </summary>
    void subCheck(int indA, int indB) {
        var last = -1;
        var count = 0;
        List<int> inds = new List<int>();
        for (var i = indA; i <= indB; i++) {
            var ix = i;
            if (ix >= totalNumber) ix -= totalNumber;

            if (ix == indA) {
                last = values[ix];
                count = 1;
                inds.Add(ix);
                continue;
            }

            if (values[ix] == last) {
                count++;
                inds.Add(ix);
                continue;
            } else {
                if (count >= rowNumber) {
                    if (last > 0) {
                        SoundLib.self.play(SoundLib.sid_POS_1);
                        foreach (var val in inds) {
                            Pop(val);
                        }
                    }
                }
                last = values[ix];
                count = 1;
                inds.Clear();
                inds.Add(ix);
            }
        }
        if (count >= rowNumber) {
            if (last > 0) {
                SoundLib.self.play(SoundLib.sid_POS_1);
                foreach (var val in inds) {
                    Pop(val);
                }
            }
        }
    }
    List<int> popped = new List<int>();
    /// <summary>
    /// A corner can be recorded twice here, once for each full side it belongs to.
    /// </summary>
    void Pop(int k) {
        popped.Add(k);
        list_cells[k].transform.DOShakeScale(0.4f, 0.3f);
        list_cells[k].setSprite(0);
    }

    [HideInInspector]
    public bool levelDone;

    public GameObject tp_line;
    /// <summary>
    /// Each line joins two slots facing each other across the square. These indices assume 12 slots
    /// (rowNumber 4), while B and C assume 16.
    /// </summary>
    public void CreateLines_A() {
        CreateLine(getPos(1), getPos(8));
        CreateLine(getPos(2), getPos(7));

        CreateLine(getPos(4), getPos(11));
        CreateLine(getPos(5), getPos(10));
    }

    public void CreateLines_B() {
        CreateLine(getPos(1), getPos(11));
        CreateLine(getPos(2), getPos(10));
        CreateLine(getPos(3), getPos(9));
        CreateLine(getPos(5), getPos(15));
        CreateLine(getPos(6), getPos(14));
        CreateLine(getPos(7), getPos(13));
    }

    public void CreateLines_C() {
        CreateLine(getPos(1), getPos(11));
        CreateLine(getPos(3), getPos(9));
        CreateLine(getPos(5), getPos(15));
        CreateLine(getPos(7), getPos(13));
    }

    /// <summary>
    /// Trims 0.6 from both ends along the segment's direction so the line stops short of the cells,
    /// and offsets both points by the ring's world position.
    /// </summary>
    void CreateLine(Vector3 wpos1, Vector3 target) {
        var diff = target - wpos1;
        var go = Instantiate(tp_line, transform);
        go.SetActive(true);
        var line = go.GetComponent<LineRenderer>();
        line.positionCount = 2;
        line.SetPosition(0, wpos1 + transform.position + diff.normalized * 0.6f);
        line.SetPosition(1, target + transform.position - diff.normalized * 0.6f);
    }

    /// <summary>
    /// The first nonzero slot ends the scan and leaves levelDone false.
    /// </summary>
    public void checkForLevelComplete() {
        for (var i = 0; i < totalNumber; i++) {
            if (values[i] != 0) {
                levelDone = false;
                return;
            }
        }
        levelDone = true;
    }
}
