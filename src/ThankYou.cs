using System.Collections.Generic;
using UnityEngine;

public class ThankYou : LevelBase {

    /// <summary>
    /// -1 marks the empty slot, and prepareLevel puts the cursor on it. Both sequences hold
    /// TOTAL_NUM entries.
    /// </summary>
    int[] initSeqInt = {0, 3, 1, 4, -1, 5, 6, 2, 7};
    int[] answerSeqInt = { 0, 1, 2, 3, 4, -1, 5, 6, 7 };

    ThankYouScript ts;
    int cursorPosF0;

    public const int TOTAL_NUM = 9;

    public override void prepareLevel() {
        base.prepareLevel();
        setOff(0);
        setOff(1);
        setOff(2);
        ts = dynamicContent.GetComponent<ThankYouScript>();
        ts.init();
        for (int f0 = 0; f0 < TOTAL_NUM; f0++) {
            ts.initAdd(initSeqInt[f0]);
            if (initSeqInt[f0] == -1) {
                cursorPosF0 = f0;
            }
        }
        ts.repos();
    }
    bool checkValues() {
        // The empty slot must end at index 5, and every tile must be in order.
        for (int f0=0; f0<ts.list_stat.Count; f0++) {
            if (ts.list_stat[f0] != answerSeqInt[f0]) {
                return false;
            }
        }
        return true;
    }

    public override void onButtonUp(int indF0) {
        AtmicAction act = new AtmicAction();
        act.indF0 = indF0;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act) {
        int indF0 = act.indF0;
        // Snapshot tiles and cursor before moving so UnexecuteAction can restore them exactly.
        act.ints.AddRange(ts.list_stat);
        act.intSp1 = cursorPosF0;
        switch (indF0) {
            case 0: 
                // At the left edge button 0 changes nothing, yet the action is still recorded for
                // undo.
                if (cursorPosF0>=1) {
                    ts.swapPlace(cursorPosF0 - 1, cursorPosF0);
                    cursorPosF0--;
                }
                break;
            case 1:
                ts.doMirror(cursorPosF0,1);
                break;
            case 2:
                if (cursorPosF0< ts.list_stat.Count - 1) {
                    ts.swapPlace(cursorPosF0 + 1, cursorPosF0);
                    cursorPosF0++;
                }
                break;
        }
        if (checkValues()) {
            SetLevelComplete();
            ts.Dance();
            LevelManager.self.playerControl = false;
        }
    }

    protected override void UnexecuteAction(AtmicAction act) {
        int indF0 = act.indF0;
        for (int f0 = 0; f0 < act.ints.Count; f0++) {
            ts.SetValue(f0, act.ints[f0]);
        }
        cursorPosF0 = act.intSp1;
        ts.repos();
    }
}
