/*
 * Builds a StickRotateScript level with two starting arms and three goals, where the player grows
 * a chain. Buttons 0 and 2 add an arm after rotating the previous one in opposite directions, and
 * button 1 lengthens the newest arm one step at a time. lastInd and lastLength track which arm
 * button 1 stretches and how long it is. Each action records them along with every arm's length,
 * rotation and goal hits, so undo can trim added arms and rewind the rest. Update completes the
 * level once every goal is reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickRotate0 : LevelBase
{
    StickRotateScript ss;
    /// <summary>
    /// Index of the arm that button 1 stretches.
    /// </summary>
    int lastInd;
    /// <summary>
    /// Length last given to arm lastInd.
    /// </summary>
    int lastLength;

    public override void prepareLevel()
    {

        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<StickRotateScript>();
        ss.init();
        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
        ss.AddGoal(0, 3);
        ss.AddGoal(-2, 0);
        ss.AddGoal(1, -1);
        lastInd = 0;
        lastLength = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the level set as LevelManager's current one checks goals, so an inactive instance
        // never completes.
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
        int ind = 0;
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.ints.Add(ss.arms[i].curLen);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            act.intsB.Add(ss.arms[i].curRot);
        }
        act.bools.AddRange(ss.goal_hit);
        // The button 1 target is saved too, since undo must rewind it together with the arms.
        act.intSp1 = lastInd;
        act.intSp2 = lastLength;
        switch (btnInd)
        {
            case 0:
                ind = ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
                // ind - 1 is the arm just before index ind, which is rotated and given length 1
                // before the new arm is zeroed.
                ss.RotateByInd(ind - 1, true);
                ss.StretchArm(ind - 1, 1);
                ss.arms[ind].curRot = 0;
                ss.arms[ind].Rotate(0, false);
                // Each add bumps lastInd and resets lastLength to 1, so the next button 1 press
                // stretches arm lastInd to 2.
                lastInd++;
                lastLength = 1;
                break;

            case 1:
                // From the start state (lastInd 0, lastLength 0), the first press stretches arm 0
                // to 1 and the second stretches it to 2.
                ss.StretchArm(lastInd, lastLength + 1);
                lastLength = lastLength + 1;
                break;

            case 2:
                ind = ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
                // Same as button 0, except the previous arm rotates with the flag false.
                ss.RotateByInd(ind - 1, false);
                ss.StretchArm(ind - 1, 1);
                ss.arms[ind].curRot = 0;
                ss.arms[ind].Rotate(0, false);
                lastInd++;
                lastLength = 1;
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
        lastInd = act.intSp1;
        lastLength = act.intSp2;
        // Arms added since the snapshot are destroyed. RemoveAt shifts later arms down, so i--
        // holds i at the recorded count. With 3 recorded and 4 present, i = 3 removes arms[3],
        // then 3 < 3 ends the loop.
        for (int i = act.ints.Count; i < ss.arms.Count; i++)
        {
            Destroy(ss.arms[i].gameObject);
            ss.arms.RemoveAt(i);
            i--;
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
           
            // After trimming, arms.Count is at most the recorded count, so act.ints[i] and
            // act.intsB[i] stay in range.
            ss.arms[i].StretchTo(act.ints[i], true);
        }
        for (int i = 0; i < (ss.arms.Count); i++)
        {
            // Rotate takes a change, so the difference from curRot turns each arm back to its
            // recorded rotation.
            ss.arms[i].Rotate(act.intsB[i] - ss.arms[i].curRot, true);
        }
        // A new list is built so that later changes to goal_hit leave the stored action untouched.
        ss.goal_hit = new List<bool>(act.bools);
    }

}
