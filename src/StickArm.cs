/*
 * Drives one segment of a jointed arm that turns in quarter steps, stretches its bar and can carry
 * one child segment attached at its end point. The parent's colour index tints the child's ring,
 * both when the child is attached and whenever the parent's main colour changes.
 */
using UnityEngine;
using DG.Tweening;

public class StickArm : MonoBehaviour {
    public Sprite[] sps;
    public Color[] colors;
    public SpriteRenderer sr_bar, sr_ring, sr_core;
    /// <summary>
    /// Kept so that a child attached later gets the same ring colour.
    /// </summary>
    int colorInd;

    public Transform end_point;
    StickArm kid = null;

    public int curRot = 0;
    public int curLen = 0;

    public void SetMainColor(int btnInd) {
        // Any negative index falls back to colour 3, so colors must hold at least four entries.
        if (btnInd <= -1) {
            btnInd = 3;
        }
        colorInd = btnInd;
        sr_bar.color = colors[btnInd];
        sr_core.color = colors[btnInd];
        if (kid != null) kid.SetSubColor(colorInd);
    }

    public void SetSubColor(int btnInd) {
        sr_ring.color = colors[btnInd];
    }

    public void AddArmAsChild(StickArm go) {
        kid = go;
        kid.transform.SetParent(transform);
        kid.transform.localScale = Vector3.one;
        kid.transform.localPosition = end_point.localPosition;
        // Reads the child's existing z angle in quarter turns, so 270° gives 3.
        kid.curRot = Mathf.RoundToInt(go.transform.localRotation.eulerAngles.z / 90);
        sr_core.enabled = true;
        kid.SetSubColor(colorInd);
    }
    /// <summary>
    /// The target angle uses curRot before it is wrapped to 0..3. From 3 with unit 1 the target is
    /// 360°, and curRot is then stored as 0.
    /// </summary>
    public void Rotate(int unit = 1, bool instant = true) {
        print("curRot" + curRot);
        curRot += unit;
        print("==>" + curRot);
        if (instant) {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90 * curRot));
        } else {
            var target = 90 * curRot;
            print(transform.localRotation.eulerAngles.z + "==>" + target);
            transform.DOLocalRotate(new Vector3(0, 0, target), 0.3f);
        }
        if (curRot >= 4) curRot -= 4;
        if (curRot < 0) curRot += 4;
    }
    /// <summary>
    /// Bar scale, end point and child all follow unit, at 1.2 local units of height per unit, so
    /// unit 2 puts the child at y 2.4.
    /// </summary>
    public void StretchTo(int unit, bool instant = true) {
        curLen = unit;
        if (instant) {
            sr_bar.transform.localScale = new Vector3(1, unit, 1);
            end_point.transform.localPosition = new Vector3(0, unit * 1.2f, 0);
            if (kid != null)
                kid.transform.localPosition = new Vector3(0, unit * 1.2f, 0);
        } else {
            sr_bar.transform.DOScaleY(unit, 0.5f);
            end_point.DOLocalMoveY(unit * 1.2f, 0.5f);
            if (kid != null)
                kid.transform.DOLocalMoveY(unit * 1.2f, 0.5f);
        }
    }
}
