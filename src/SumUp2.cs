/*
 * A subtraction level with a goal of 99, in which pressing a button takes its value away from the
 * goal and then adds that same value to the other two buttons, up to 99. Each press saves the
 * button values and the goal so that undo can restore both the numbers and their displays.
 */
using System.Collections.Generic;
using UnityEngine;

public class SumUp2 : LevelBase {
    public int[] btnNumbers;

    int goalNum;

    BigNumScript ss;

    public override void prepareLevel() {
        base.prepareLevel();
        setOffAll();
        btnNumbers = new int[] { 4, 5, 7 };
        goalNum = 99;
        ss = dynamicContent.GetComponent<BigNumScript>();
        ss.Init(goalNum, 50);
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

    /// <summary>
    /// Adds value to every button except the one at index except, caps each at 99, and refreshes
    /// and shakes each changed one.
    /// </summary>
    void allAdd(int value, int except) {
        for (int i = 0; i < 3; i++) {
            if (i != except) {
                btnNumbers[i] += value;
                if (btnNumbers[i] > 99) {
                    btnNumbers[i] = 99;
                }
                ss.setNum(i, btnNumbers[i]);
                ss.shake(i);
            }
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

        // allAdd skips the pressed index, so btnNumbers[btnInd] is the same on both lines. For
        // example, pressing button 0 on {4,5,7} leaves the goal at 95 and the buttons at {4,9,11}.
        goalNum -= btnNumbers[btnInd];
        allAdd(btnNumbers[btnInd],btnInd);


        if (goalNum < -99) {
            goalNum = -99;
        }

        ss.setBigNum(goalNum);
        ss.shake(btnInd);
        ss.shakeBig();
        checkUp();
    }

    protected override void UnexecuteAction(AtmicAction act) {
        // The snapshot was copied with AddRange, so later allAdd calls did not change it.
        btnNumbers = act.ints.ToArray();
        goalNum = act.intSp1;
        ss.setBigNum(goalNum);
        ss.setNum(0, btnNumbers[0]);
        ss.setNum(1, btnNumbers[1]);
        ss.setNum(2, btnNumbers[2]);
    }
}
