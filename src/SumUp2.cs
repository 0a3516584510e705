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

    void allAdd(int value, int except) {
        for (int f0 = 0; f0 < 3; f0++) {
            if (f0 != except) {
                btnNumbers[f0] += value;
                // Button values are capped at 99.
                if (btnNumbers[f0] > 99) {
                    btnNumbers[f0] = 99;
                }
                ss.setNum(f0, btnNumbers[f0]);
                ss.shake(f0);
            }
        }
    }


    public override void onButtonUp(int indF0) {
        AtmicAction act = new AtmicAction();
        act.indF0 = indF0;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act) {
        int indF0 = act.indF0;
        act.ints.AddRange(btnNumbers);
        act.intSp1 = goalNum;

        // The goal loses the pressed value, and the other two gain that same value. Example from
        // 4,5,7 pressing button 0: goal 95, values 4,9,11.
        goalNum -= btnNumbers[indF0];
        allAdd(btnNumbers[indF0],indF0);


        if (goalNum < -99) {
            goalNum = -99;
        }

        ss.setBigNum(goalNum);
        ss.shake(indF0);
        ss.shakeBig();
        checkUp();
    }

    protected override void UnexecuteAction(AtmicAction act) {
        int indF0 = act.indF0;
        // Restores all three values, because one press changes two of them.
        btnNumbers = act.ints.ToArray();
        goalNum = act.intSp1;
        ss.setBigNum(goalNum);
        ss.setNum(0, btnNumbers[0]);
        ss.setNum(1, btnNumbers[1]);
        ss.setNum(2, btnNumbers[2]);
    }
}
