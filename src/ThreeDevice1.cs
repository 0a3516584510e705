/*
 * A three-bar level in which each light comes on when its bar reaches 100. Bar 0 rises by 20 per
 * press and drops back to 0 from the top. Bar 1 gets 40 per press and drains by 1 every frame. Bar
 * 2 launches on release to a height charged by how long button 2 was held. Update handles the
 * drain and the charging, mirrors the bars to the lights and checks completion.
 */
using UnityEngine;

public class ThreeDevice1 : LevelBase {

    DeviceScript ds;

    /// <summary>
    /// Charge for bar 2, reset on each press of button 2 and raised by 2 per frame while it is held
    /// with bar 2 at 0.
    /// </summary>
    int light3Acc;

    public override void prepareLevel() {
        base.prepareLevel();
        ds = dynamicContent.GetComponent<DeviceScript>();
        ds.initBars(3);
        light3Acc = 0;
        setOff(0);
        setOff(1);
        setOff(2);
    }
    void Update() {
        if (LevelManager.self.curLevelBase != this) return;
        if (levelCompleted) return;

        // Bar 1 loses 1 per frame while it is above 0.
        if (ds.list_bar[1].value >  0) {
            ds.list_bar[1].value -= 1f;
            ds.list_bar[1].renderValue();
        }

        // Holding for 50 frames while bar 2 sits at 0 charges it to 100.
        if (ds.list_bar[2].value==0 && btnDown[2]) {
            light3Acc += 2;
            ds.list_bar[2].shake();
        }
        if (ds.list_bar[0].value >= 100) {
            setOn(0);
        } else {
            setOff(0);
        }
        if (ds.list_bar[1].value >= 100) {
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
            // On completion, bar 2 is given light3Acc as its target with speed 0.
            ds.list_bar[2].setAutoMoving(light3Acc, 0);
        }
    }
    /// <summary>
    /// Callback for bar 2's launch; it sends the bar back to 0 unless the level is complete.
    /// </summary>
    void callBack1() {
        if (levelCompleted) return;

        ds.list_bar[2].autoCallback = null;
        ds.list_bar[2].setAutoMoving(0, 1.5f);
    }

    public override void onButtonDown(int btnInd) {
        base.onButtonDown(btnInd);
        if (btnInd==2) {
            light3Acc = 0;
        }
    }

    public override void onButtonUp(int btnInd) {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
        switch (btnInd) {
            case 0:
                // Five presses take bar 0 from 0 to 100, and a press at 100 or above sends it back
                // to 0.
                if (ds.list_bar[0].value < 100) {
                    ds.list_bar[0].value += 20;
                } else {
                    ds.list_bar[0].setAutoMoving(0, 6f);
                }
                ds.list_bar[0].renderValue();
                break;
            case 1:
                // A press adds 40 only when the bar is under 119: 0 becomes 40, 80 and then 120,
                // and at 120 further presses are ignored.
                if (ds.list_bar[1].value<119f) {
                    ds.list_bar[1].value += 40f;
                    ds.list_bar[1].renderValue();
                }
                break;
            case 2:
                // The launch happens only from rest at 0, using the charge gathered while the
                // button was held.
                if (ds.list_bar[2].value == 0) {
                    ds.list_bar[2].setAutoMoving(light3Acc, 8f);
                    ds.list_bar[2].autoCallback = callBack1;
                }
                break;
        }
    }
}
