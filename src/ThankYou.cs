/*
 * A sliding-sequence puzzle of nine slots in which the value -1 marks a cursor. Button 0 and
 * button 2 swap the cursor with its left or right neighbour, and button 1 calls doMirror at the
 * cursor. The level is won when the slots match answerSeqInt, and each press saves the whole
 * sequence and the cursor for undo.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThankYou : LevelBase {

    /// <summary>
    /// The -1 entry is the cursor, at index 4 at the start and at index 5 in the answer.
    /// </summary>
    int[] initSeqInt = {0, 3, 1, 4, -1, 5, 6, 2, 7};
    int[] answerSeqInt = { 0, 1, 2, 3, 4, -1, 5, 6, 7 };

    ThankYouScript ts;
    /// <summary>
    /// Index of the -1 slot, updated together with every swap.
    /// </summary>
    int cursorPos;

    public const int TOTAL_NUM = 9;

    public override void prepareLevel() {
        base.prepareLevel();
        setOff(0);
        setOff(1);
        setOff(2);
        ts = dynamicContent.GetComponent<ThankYouScript>();
        ts.init();
        for (int i = 0; i < TOTAL_NUM; i++) {
            ts.initAdd(initSeqInt[i]);
            if (initSeqInt[i] == -1) {
                cursorPos = i;
            }
        }
        ts.repos();
    }
    bool checkValues() {
        // Compares index by index with answerSeqInt, so the list must not be longer than nine
        // entries.
        for (int i=0; i<ts.list_stat.Count; i++) {
            if (ts.list_stat[i] != answerSeqInt[i]) {
                return false;
            }
        }
        return true;
    }

    public override void onButtonUp(int btnInd) {
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act) {
        int btnInd = act.btnInd;
        act.ints.AddRange(ts.list_stat);
        act.intSp1 = cursorPos;
        switch (btnInd) {
            case 0: 
                // Button 0 does nothing at index 0, and button 2 does nothing at the last index.
                // From the start, button 0 swaps slots 3 and 4 and moves the cursor to 3.
                if (cursorPos>=1) {
                    ts.swapPlace(cursorPos - 1, cursorPos);
                    cursorPos--;
                }
                break;
            case 1:
                // The cursor index is not changed here.
                ts.doMirror(cursorPos,1);
                break;
            case 2:
                if (cursorPos< ts.list_stat.Count - 1) {
                    ts.swapPlace(cursorPos + 1, cursorPos);
                    cursorPos++;
                }
                break;
        }
        if (checkValues()) {
            SetLevelComplete();
            ts.Dance();
            // Input is turned off once the sequence is solved.
            LevelManager.self.playerControl = false;
        }
    }

    protected override void UnexecuteAction(AtmicAction act) {
        // Each saved value is written back by index before repos lays the slots out again.
        for (int i = 0; i < act.ints.Count; i++) {
            ts.SetValue(i, act.ints[i]);
        }
        cursorPos = act.intSp1;
        ts.repos();
    }
}
