using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// An icon of three parts; button i morphs part i through its sprites, wrapping. The progress
/// marks show which targets have been reached.
/// </summary>
public class IconScript : MonoBehaviour
{
    public List<MulSp> parts;
    public List<SpriteRenderer> marks;

    /// <summary>
    /// The parts read as digits, part 0 lowest, each in the base of its sprite count: with four
    /// sprites each, parts 0, 2, 0 give 8.
    /// </summary>
    [HideInInspector]
    public int curComplexInd;

    int[] partVals;

    public void initSystem()
    {
        partVals = new int[parts.Count];
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].setSprite(0);
        }
        foreach (var m in marks)
        {
            m.color = new Color(1, 1, 1, 0.3f);
        }
        curComplexInd = 0;
    }

    public void doMorph(int ind)
    {
        partVals[ind] = (partVals[ind] + 1) % parts[ind].sps.Count;
        parts[ind].setSprite(partVals[ind]);
        var t = parts[ind].transform;
        t.DOKill();
        t.DOScale(0.6f, 0);
        t.DOScale(1, 0.3f).SetEase(Ease.OutBounce);

        curComplexInd = 0;
        for (int i = parts.Count - 1; i >= 0; i--)
        {
            curComplexInd = curComplexInd * parts[i].sps.Count + partVals[i];
        }
    }

    public void turnOnProgress(int ind)
    {
        marks[ind].color = Color.white;
        marks[ind].transform.DOScale(1.5f, 0);
        marks[ind].transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
    }
}
