using System.Collections.Generic;
using UnityEngine;

public class StickRotateScript : MonoBehaviour
{
    /// <summary>
    /// A node's colour: the colour of the button that turns it (0 red, 1 yellow, 2 green), or black
    /// for none; the value is the index StickArm.SetMainColor takes.
    /// </summary>
    public enum IconSp { BLACK = -1, CIR0_R, CIR1_Y, CIR2_G }

    /// <summary>
    /// One length unit, as far as StickArm moves its end point per unit.
    /// </summary>
    public const float CELL = 1.2f;

    public StickArm tp_arm;
    public GameObject tp_goal;

    [HideInInspector]
    public List<StickArm> arms;
    /// <summary>
    /// Per goal, whether the chain's end has been on it; it stays so until undo puts it back.
    /// </summary>
    [HideInInspector]
    public List<bool> goal_hit;

    List<Inctor2> goalPoses;
    List<MulSp> goalList;

    Inctor2[] dirs = new Inctor2[] { new Inctor2(0, 1), new Inctor2(-1, 0), new Inctor2(0, -1), new Inctor2(1, 0) };

    public void init()
    {
        arms = new List<StickArm>();
        goal_hit = new List<bool>();
        goalPoses = new List<Inctor2>();
        goalList = new List<MulSp>();
    }

    /// <summary>
    /// Hangs a new arm of length len on the end of the last one (the first sits at the centre).
    /// rot is the arm's direction on screen in quarter turns anticlockwise from up; the arm keeps it
    /// as a turn relative to its parent. Gives the new arm's index.
    /// </summary>
    public int AddNewArm(int len, IconSp icon, int rot)
    {
        int parentRot = 0;
        foreach (var a in arms) parentRot += a.curRot;

        var arm = Instantiate(tp_arm, arms.Count == 0 ? transform : arms[arms.Count - 1].transform);
        arm.gameObject.SetActive(true);
        arm.curRot = ((rot - parentRot) % 4 + 4) % 4;
        arm.transform.localRotation = Quaternion.Euler(0, 0, 90 * arm.curRot);
        arm.SetMainColor((int)icon);
        arm.StretchTo(len);
        if (arms.Count > 0) arms[arms.Count - 1].AddArmAsChild(arm);

        arms.Add(arm);
        return arms.Count - 1;
    }

    public void AddGoal(int x, int y)
    {
        var g = Instantiate(tp_goal, transform);
        g.SetActive(true);
        g.transform.localPosition = new Inctor2(x, y) * CELL;
        goalList.Add(g.GetComponent<MulSp>());
        goalPoses.Add(new Inctor2(x, y));
        goal_hit.Add(false);
    }

    /// <summary>
    /// A quarter turn of one arm, and all arms hung on it: anticlockwise when ccw.
    /// </summary>
    public void RotateByInd(int ind, bool ccw)
    {
        arms[ind].Rotate(ccw ? 1 : -1, false);
    }

    public void StretchArm(int ind, int len)
    {
        arms[ind].StretchTo(len, false);
    }

    public void SetNodeColor(int ind, IconSp icon)
    {
        arms[ind].SetMainColor((int)icon);
    }

    /// <summary>
    /// Marks the goal the chain's end is on, from the arms' lengths and turns (not where the tweens
    /// have got to), and tells whether every goal has been reached.
    /// </summary>
    public bool IsAllGoalReached()
    {
        var end = new Inctor2(0, 0);
        int rot = 0;
        foreach (var a in arms)
        {
            rot += a.curRot;
            end = end + dirs[(rot % 4 + 4) % 4] * a.curLen;
        }

        bool all = true;
        for (int i = 0; i < goalPoses.Count; i++)
        {
            if (goalPoses[i] == end) goal_hit[i] = true;
            goalList[i].setSprite(goal_hit[i] ? 1 : 0);
            all &= goal_hit[i];
        }
        return all;
    }
}
