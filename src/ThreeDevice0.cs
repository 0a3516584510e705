/*
 * A level with three bars that must all be at 100 at the same time; each bar at 100 or more
 * switches on its matching light. Bar 1 fills while button 1 is held. Button 0 sends bar 0 up and
 * then back to zero, and button 2 toggles bar 2 between 0 and 100. Update moves bar 1, mirrors
 * every bar to its light and checks completion on each frame.
 */
using UnityEngine;

public class ThreeDevice0 : LevelBase {

    DeviceScript ds;

    public override void prepareLevel() {
        base.prepareLevel();
        ds = dynamicContent.GetComponent<DeviceScript>();
        ds.initBars(3);

        setOff(0);
        setOff(1);
        setOff(2);
    }
    void Update() {
        if (LevelManager.self.curLevelBase != this) return;
        if (levelCompleted) return;

        // The rates are per frame: holding from 0 reaches 100 in 25 frames, and releasing drains
        // it twice as fast.
        if (btnDown[1]) {
            ds.list_bar[1].value += 4;
            ds.list_bar[1].value = Mathf.Min(ds.list_bar[1].value, 100f);
            ds.list_bar[1].renderValue();
        } else {
            ds.list_bar[1].value -= 8;
            ds.list_bar[1].value = Mathf.Max(ds.list_bar[1].value, 0);
            ds.list_bar[1].renderValue();
        }
        if (ds.list_bar[0].value>=100) {
            setOn(0);
        } else {
            setOff(0);
        }
        if (ds.list_bar[1].value>=100) {
            setOn(1);
        } else {
            setOff(1);
        }
        if (ds.list_bar[2].value >= 100) {
            setOn(2);
        } else {
            setOff(2);
        }
        checkLevelComplete();
        if (levelCompleted) {
            ds.Dance();
        }
    }
    /// <summary>
    /// Set as bar 0's callback on the upward move; it clears itself and sends the bar back to 0,
    /// unless the level is already complete.
    /// </summary>
    void callBack1() {
        if (levelCompleted) return;

        ds.list_bar[0].autoCallback = null;
        ds.list_bar[0].setAutoMoving(0, 1.5f);
    }
    public override void onButtonUp(int btnInd) {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
        switch (btnInd) {
            case 0:
                // The move starts only when bar 0 is idle at 0, so presses while it is moving or
                // away from 0 are ignored.
                if (ds.list_bar[0].autoMoving) break;
                if (ds.list_bar[0].value!=0) break;
                ds.list_bar[0].setAutoMoving(105f, 2f);
                ds.list_bar[0].autoCallback = callBack1;
                break;
            case 2:
                if (ds.list_bar[2].autoMoving) break;
                // Exactly 100 sends bar 2 down to 0, and any other value sends it up to 100.
                if (ds.list_bar[2].value==100f) {
                    ds.list_bar[2].setAutoMoving(0, 10f);
                } else { 
                    ds.list_bar[2].setAutoMoving(100f, 14f);
                }
                break;
        }
    }
}
