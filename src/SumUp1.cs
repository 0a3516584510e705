/*
 * A subtraction level with a goal of 50, where each button value goes up by one after it is used,
 * so pressing the same button again takes away more. Each press is saved as an undoable action
 * along with all three button values and the goal.
 */
using System.Collections.Generic;
using UnityEngine;

public class SumUp1 : LevelBase {

    public int[] btnNumbers;

    int goalNum;

    BigNumScript ss;

    public override void prepareLevel() {
        base.prepareLevel();
        setOffAll();
        btnNumbers = new int[] { 4, 6, 7 };
        goalNum = 50;
        ss = dynamicContent.GetComponent<BigNumScript>();
        ss.Init(goalNum, 15);
        ss.setNum(0, btnNumbers[0]);
        ss.setNum(1, btnNumbers[1]);
        ss.setNum(2, btnNumbers[2]);
        ss.setBigNum(goalNum);
    }

    void checkUp() {
        if (goalNum == 0) {
            SetLevelComplete();
        }
    }

    public override void onButtonUp(int btnInd) {
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act) {
        int btnInd = act.btnInd;
        act.ints.AddRange(btnNumbers);
        act.intSp1 = goalNum;

        switch (btnInd) {
            case 0:
                goalNum -= btnNumbers[0];
                // Subtract first and increment afterwards: two presses of button 0 take away 4 and
                // then 5, leaving 41.
                btnNumbers[0]++;
                break;
            case 1:
                goalNum -= btnNumbers[1];
                btnNumbers[1]++;
                break;
            case 2:
                goalNum -= btnNumbers[2];
                btnNumbers[2]++;
                break;
        }
        // Only the pressed button changed, so only its display is refreshed; shake is called here
        // and again below.
        ss.setNum(btnInd, btnNumbers[btnInd]);
        ss.shake(btnInd);

        // The clamp only protects the display, and no restart hint is shown when the goal goes
        // negative.
        if (goalNum < -99) {
            goalNum = -99;
        }

        ss.setBigNum(goalNum);
        ss.shake(btnInd);
        ss.shakeBig();
        checkUp();
    }

    protected override void UnexecuteAction(AtmicAction act) {
        // All three labels are restored because the undone press raised one of them.
        btnNumbers = act.ints.ToArray();
        goalNum = act.intSp1;
        ss.setBigNum(goalNum);
        ss.setNum(0, btnNumbers[0]);
        ss.setNum(1, btnNumbers[1]);
        ss.setNum(2, btnNumbers[2]);
    }
}
