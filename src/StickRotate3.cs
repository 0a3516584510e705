/*
 * A puzzle level in which the player first builds a chain of arms and then turns chosen arms until
 * all four goal points are reached. Setup creates two arms and four goals, and every button press
 * is queued through PushAction as an undoable action. ExecuteAction saves each arm's length and
 * rotation, the goal hits and the phase fields before it changes anything, so that UnexecuteAction
 * can rebuild that state. In the growing phase, buttons add or lengthen arms until lastInd reaches
 * 3; after that, the buttons rotate fixed arms. Update polls the goals on every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickRotate3 : LevelBase {

    StickRotateScript ss;

    /// <summary>
    /// Index of the arm that button 1 lengthens while growing; it starts at 0 and goes up by one
    /// for each added arm.
    /// </summary>
    int lastInd;
    /// <summary>
    /// Current length of that arm, which is reset to 1 whenever a new arm is added.
    /// </summary>
    int lastLength;

    public override void prepareLevel() {
        base.prepareLevel();
        setOffAll();
        ss = dynamicContent.GetComponent<StickRotateScript>();
        ss.init();

        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
        ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);

        ss.AddGoal(0, 3);
        ss.AddGoal(-3, 0);
        ss.AddGoal(1, -2);
        ss.AddGoal(2, 1);

        lastInd = 0;
        lastLength = 0;

        // The field initializer runs only once, so grow is reset here so that a replayed level
        // starts in the growing phase again.
        grow = true;


    }

    /// <summary>
    /// True while the chain is being built, and false once three arms have been added and the
    /// buttons switch to rotating.
    /// </summary>
    bool grow = true;

    void Update() {
        // Only the active level checks its goals, and once it is complete it stops calling
        // SetLevelComplete on every frame.
        if (LevelManager.self.curLevelBase != this) return;
        if (levelCompleted) return;
        if (ss.IsAllGoalReached()) {
            SetLevelComplete();
        }
    }
    public override void onButtonUp(int btnInd) {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act) {
        int btnInd = act.btnInd;
        // Snapshot lengths, rotations, goal hits and phase state before
        // changing anything, for undo.
        for (int i = 0; i < ss.arms.Count; i++) {
            act.ints.Add(ss.arms[i].curLen);
        }
        for (int i = 0; i < ss.arms.Count; i++) {
            act.intsB.Add(ss.arms[i].curRot);
        }
        act.bools.AddRange(ss.goal_hit);

        act.intSp1 = lastInd;
        act.intSp2 = lastLength;
        act.boolSp1 = grow;
        if (grow) {
            switch (btnInd) {
                case 0:
                    // The arm before the new index is turned one way and stretched to length 1,
                    // and the new arm starts with rotation 0; case 2 does the same with the
                    // opposite turn.
                    var id = ss.AddNewArm(0, StickRotateScript.IconSp.BLACK,0);
                    ss.RotateByInd(id-1, true);
                    ss.StretchArm(id - 1,1);
                    ss.arms[id].curRot = 0;
                    ss.arms[id].Rotate(0, false);

                    lastInd++;
                    lastLength = 1;
                    break;
                case 1:
                    // Each press makes the current arm one step longer, so three presses starting
                    // from length 1 give lengths 2, 3 and 4.
                    ss.StretchArm(lastInd, lastLength + 1);
                    lastLength++;
                    break;
                case 2:
                    id = ss.AddNewArm(0, StickRotateScript.IconSp.BLACK, 0);
                    ss.RotateByInd(id - 1, false);
                    ss.StretchArm(id - 1, 1);
                    ss.arms[id].curRot = 0;
                    ss.arms[id].Rotate(0, false);

                    lastInd++;
                    lastLength = 1;
                    break;
            }
            // lastInd starts at 0, so the third press of button 0 or 2 ends growing. After that,
            // joints 1 to 3 get colours and the button patterns are cleared.
            if (lastInd==3) {
                grow = false;
                ss.SetNodeColor(1, StickRotateScript.IconSp.CIR1_Y);
                ss.SetNodeColor(2, StickRotateScript.IconSp.CIR0_R);
                ss.SetNodeColor(3, StickRotateScript.IconSp.CIR2_G);

                LevelManager.self.btns[0].SetPattern(null);
                LevelManager.self.btns[1].SetPattern(null);
                LevelManager.self.btns[2].SetPattern(null);
            }
        }else{
            // In the rotating phase the mapping is fixed: button 0 turns arm 2, button 1 turns arm
            // 1 and button 2 turns arm 3.
            switch (btnInd) {
                case 0:
                    ss.RotateByInd(2, true);
                    break;
                case 1:
                    ss.RotateByInd(1, true);
                    break;
                case 2:
                    ss.RotateByInd(3, true);
                    break;
            }
        }
    }

    protected override void UnexecuteAction(AtmicAction act) {
        // The phase fields are restored first, then arms past the saved count are removed, and
        // finally lengths and rotations are written back by index.
        lastInd = act.intSp1;
        lastLength = act.intSp2;
        grow = act.boolSp1;

        // Destroys arms added after the snapshot. i-- keeps the index on the element that shifted
        // into place.
        for (int i = act.ints.Count; i < ss.arms.Count; i++) {
            Destroy(ss.arms[i].gameObject);
            ss.arms.RemoveAt(i);
            i--;
        }

        //restore arm length
        for (int i = 0; i < ss.arms.Count; i++) {
            ss.arms[i].StretchTo(act.ints[i],true);
        }

        for (int f1 = 0; f1 < ss.arms.Count; f1++) {
            // Rotate takes a change rather than an absolute angle, so the code subtracts the
            // current rotation from the saved one; for example, saved 1 and current 3 gives a turn
            // of -2.
            ss.arms[f1].Rotate(act.intsB[f1] - ss.arms[f1].curRot, true);
        }

        // A new list is made so that later goal hits don't change the list saved in the action.
        ss.goal_hit = new List<bool>(act.bools);
    }
}
