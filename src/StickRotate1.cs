/*
 * Sets up a StickRotateScript level with four arms and three goals, where each button rotates one
 * fixed arm: button 0 turns arm 2, button 1 turns arm 0 and button 2 turns arm 1, all with the
 * flag true. Every press records each arm's length and rotation and the goal hits before rotating.
 * Undo destroys any extra arms, restores lengths and rotations, and restores the goal list. Update
 * completes the level once IsAllGoalReached holds while this is LevelManager's current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickRotate1 : LevelBase
{
    StickRotateScript ss;

    public override void prepareLevel()
    {

        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<StickRotateScript>();
        ss.init();
        ss.AddNewArm(1, StickRotateScript.IconSp.CIR1_Y, 1);
        ss.AddNewArm(1, StickRotateScript.IconSp.CIR2_G, 0);
        ss.AddNewArm(2, StickRotateScript.IconSp.CIR0_R, -1);
        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
        ss.AddGoal(2, 0);
        ss.AddGoal(-2, 2);
        ss.AddGoal(0, -2);
    }

    // Update is called once per frame
    void Update()
    {
        // Returns early unless this is the active level, so only the current level can complete.
        if (LevelManager.self.curLevelBase != this) return;

        if (levelCompleted) return;

        if (ss.IsAllGoalReached())
        {
            SetLevelComplete();
        }
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;

        // Lengths and rotations go into separate lists in arm order, so undo pairs them with arms
        // by index.
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.ints.Add(ss.arms[i].curLen);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.intsB.Add(ss.arms[i].curRot);
        }
        // The goal hits are saved as well, since rotating can change which goals count as reached.
        act.bools.AddRange(ss.goal_hit);

        switch (btnInd)
        {
            case 0:
                // Button and arm numbers differ: button 0 turns arm 2.
                ss.RotateByInd(2, true);
                break;

            case 1:
                ss.RotateByInd(0, true);
                break;

            case 2:
                ss.RotateByInd(1, true);
                break;

            default: break;
        }
    }

    /// <summary>
    /// 回退這一步
    /// </summary>
    /// <param name="act"></param>
    protected override void UnexecuteAction(AtmicAction act)
    {
        //将刚才含义的act数据 还原到 script 内

        for (int i = act.ints.Count; i < ss.arms.Count; i++)
        {
            // RemoveAt shifts later arms down, and i-- keeps i at the recorded count until only
            // recorded arms remain.
            Destroy(ss.arms[i].gameObject);
            ss.arms.RemoveAt(i);
            i--;
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            
            // After trimming there are no more arms than recorded entries, so act.ints[i] is in
            // range.
            ss.arms[i].StretchTo(act.ints[i], true);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            // Rotate is given the difference from curRot, which brings each arm back to its
            // recorded rotation.
            ss.arms[i].Rotate(act.intsB[i] - ss.arms[i].curRot, true);
        }
        // Copying into a new list keeps the stored action unaffected by later goal updates.
        ss.goal_hit = new List<bool>(act.bools);
    }

}
