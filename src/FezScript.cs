using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Three wheels turn over a ring of holes, one hole per side. Each wheel carries blocks on some
/// of its sides; the holes are all covered when every side has a block over it.
/// </summary>
public class FezScript : MonoBehaviour
{
    public List<Transform> wheels;
    /// <summary>
    /// One string per wheel, one char per side counted anticlockwise from the top: '1' where the
    /// unturned wheel has a block. Its length is the number of sides.
    /// </summary>
    public List<string> blocks;

    [HideInInspector]
    public bool anyoneUncovered = true;

    int[] degs;

    void Awake()
    {
        degs = new int[wheels.Count];
        check();
    }

    /// <summary>
    /// Turns the wheel by deg degrees anticlockwise (negative turns back), wrapping at 360.
    /// </summary>
    public void rotate(int ind, int deg)
    {
        degs[ind] = ((degs[ind] + deg) % 360 + 360) % 360;
        wheels[ind].DOKill();
        wheels[ind].localRotation = Quaternion.Euler(0, 0, degs[ind]);
        check();
    }

    /// <summary>
    /// Settles the wheel on its nearest side, so a release between sides still lands square.
    /// </summary>
    public void snap(int ind)
    {
        int step = 360 / blocks[ind].Length;
        int target = Mathf.RoundToInt((float)degs[ind] / step) * step;
        degs[ind] = target % 360;
        // Turning to 360 rather than 0 keeps the wheel going the short way.
        wheels[ind].DOLocalRotate(new Vector3(0, 0, target), 0.2f);
        check();
    }

    /// <summary>
    /// A wheel caught between two sides covers nothing; so a hold can win at the very frame a
    /// wheel comes square.
    /// </summary>
    void check()
    {
        int n = blocks[0].Length;
        int step = 360 / n;
        anyoneUncovered = false;
        for (int s = 0; s < n; s++)
        {
            bool covered = false;
            for (int i = 0; i < wheels.Count; i++)
            {
                if (degs[i] % step != 0) continue;
                // The side of wheel i now over hole s.
                int k = (s - degs[i] / step + n) % n;
                if (blocks[i][k] == '1') covered = true;
            }
            if (!covered) anyoneUncovered = true;
        }
    }
}
