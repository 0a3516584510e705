/*
 * Sets up a StickRotateScript level with four arms and three goals, where the player selects one
 * of the first three arms and acts on it. Button 0 rotates the selected arm, button 1 moves the
 * selection and recolors the nodes, and button 2 toggles the selected arm between lengths 1 and 2.
 * ind and islong hold the selection and toggle state, so each action saves them with the arm
 * lengths, rotations and goal hits, and undo restores all of it. Update completes the level once
 * every goal is reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickRotate2 : LevelBase
{
    StickRotateScript ss;
    /// <summary>
    /// Whether each of the three selectable arms is currently stretched to 2.
    /// </summary>
    bool[] islong = new bool[3];
    /// <summary>
    /// The selected arm, kept to 0, 1 or 2 by the wrap below, so arm 3 is never selected.
    /// </summary>
    int ind;

    public override void prepareLevel()
    {

        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<StickRotateScript>();
        ss.init();
        // Arm 0 starts with the CIR1_Y icon, matching ind = 0 set below.
        ss.AddNewArm(1, StickRotateScript.IconSp.CIR1_Y, 1);
        ss.AddNewArm(1, StickRotateScript.IconSp.BLACK, 2);
        ss.AddNewArm(1, StickRotateScript.IconSp.BLACK, 2);
        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
        ss.AddGoal(0, 2);
        ss.AddGoal(-2, -1);
        ss.AddGoal(1, -2);
        islong[0] = false;
        islong[1] = false;
        islong[2] = false;
        ind = 0;
    }

    // Update is called once per frame
    void Update()
    {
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

        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.ints.Add(ss.arms[i].curLen);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.intsB.Add(ss.arms[i].curRot);
        }
        act.bools.AddRange(ss.goal_hit);
        // The toggle states and selection are saved so undo can rewind them with the arms.
        act.boolsB.AddRange(islong);
        act.intSp1 = ind;

        switch (btnInd)
        {
            case 0:
                ss.RotateByInd(ind, true);
                break;

            case 1:
                ind++;
                // Wraps 3 to 0, cycling the selection 0, 1, 2, 0.
                if (ind >= 3)
                    ind -= 3;
                // All three nodes are reset to black before the selected one is marked CIR1_Y, so
                // only one node is highlighted.
                ss.SetNodeColor(0, StickRotateScript.IconSp.BLACK);
                ss.SetNodeColor(1, StickRotateScript.IconSp.BLACK);
                ss.SetNodeColor(2, StickRotateScript.IconSp.BLACK);
                ss.SetNodeColor(ind, StickRotateScript.IconSp.CIR1_Y);
                break;

            case 2:
                // Example: with islong[ind] false, the arm stretches to 2 and the flag becomes
                // true, and the next press stretches it back to 1.
                ss.StretchArm(ind, islong[ind] ? 1 : 2);
                islong[ind] = !islong[ind];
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
        islong = act.boolsB.ToArray();
        ind = act.intSp1;
        // Node colors are rebuilt from the restored ind so the highlight matches the selection.
        for (int i = 0; i < 3; i++)
            ss.SetNodeColor(i, i == ind ? StickRotateScript.IconSp.CIR1_Y : StickRotateScript.IconSp.BLACK);
        for (int i = act.ints.Count; i < ss.arms.Count; i++)
        {
            // RemoveAt shifts the tail down, and i-- keeps i at the recorded count until only
            // recorded arms are left.
            Destroy(ss.arms[i].gameObject);
            ss.arms.RemoveAt(i);
            i--;
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            
            // Trimming leaves at most as many arms as recorded, so act.ints[i] stays in range.
            ss.arms[i].StretchTo(act.ints[i], true);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            // Rotate takes a change, so subtracting curRot returns each arm to its recorded
            // rotation.
            ss.arms[i].Rotate(act.intsB[i] - ss.arms[i].curRot, true);
        }
        // A fresh list keeps the stored action from changing with later goal updates.
        ss.goal_hit = new List<bool>(act.bools);
    }

}
