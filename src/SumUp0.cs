/*
 * A subtraction level: each button takes its fixed value (3, 5 or 9) away from a goal of 22, and
 * the level is won when the goal reaches exactly zero. Each press is an undoable action that saves
 * the button values and the goal before subtracting.
 */
using System.Collections.Generic;
using UnityEngine;

public class SumUp0 : LevelBase {

    public int[] btnNumbers;

    /// <summary>
    /// Amount still to remove, which is kept at -99 or above.
    /// </summary>
    int goalNum;

    BigNumScript ss;

    public override void prepareLevel() {
        base.prepareLevel();
        setOffAll();
        btnNumbers = new int[] { 3,5,9};
        goalNum = 22;
        ss = dynamicContent.GetComponent<BigNumScript>();
        ss.Init(goalNum, 10);
        ss.setNum(0, btnNumbers[0]);
        ss.setNum(1, btnNumbers[1]);
        ss.setNum(2, btnNumbers[2]);
        ss.setBigNum(goalNum);
    }

    void checkUp() {
        if (goalNum==0) {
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
                break;
            case 1:
                goalNum -= btnNumbers[1];
                break;
            case 2:
                goalNum -= btnNumbers[2];
                break;
        }
        // Any negative goal means the player overshot, so a restart hint is shown. For example,
        // 22-9-9-5 gives -1, while 9+5+5+3 reaches exactly 0.
        if (goalNum<-99) {
            goalNum = -99;
        }
        if (goalNum < 0) {
            showRestartHint();
        }
        ss.setBigNum(goalNum);
        ss.shake(btnInd);
        ss.shakeBig();
        checkUp();
    }

    /// <summary>
    /// Undo restores only the number and its display, with no shaking.
    /// </summary>
    protected override void UnexecuteAction(AtmicAction act) {
        btnNumbers = act.ints.ToArray();
        goalNum = act.intSp1;
        ss.setBigNum(goalNum);
    }
}
