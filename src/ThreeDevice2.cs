/*
 * A three-bar level with lights at 96 or more. Bar 0 is set by a burst of presses: after a 0.3
 * second pause it moves to 25 times the press count. Bar 1 is refilled to 100 when empty and
 * drains slowly. Bar 2 starts or stops cycling on each press. Update handles the drain, the lights
 * and completion on each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThreeDevice2 : LevelBase {

    DeviceScript ds;
    int s0_posTarget;
    /// <summary>
    /// Presses of button 0 in the current burst, wrapping back by 5.
    /// </summary>
    int s0_busyPressed;

    public override void prepareLevel() {
        base.prepareLevel();
        ds = dynamicContent.GetComponent<DeviceScript>();
        ds.initBars(3);

        setOff(0);
        setOff(1);
        setOff(2);
        s0_posTarget = 0;
        s0_busyPressed = 0;
        ds.list_bar[0].value = 0;
    }
    void Update() {
        if (LevelManager.self.curLevelBase != this) return;
        if (levelCompleted) return;

        // Bar 1 drains by 0.5 per frame, so it takes 8 frames to fall from 100 below the 96
        // threshold.
        if (ds.list_bar[1].value > 0) {
            ds.list_bar[1].value -= 0.5f;
            ds.list_bar[1].renderValue();
        }
        if (ds.list_bar[0].value >= 96) {
            setOn(0);
        } else {
            setOff(0);
        }
        if (ds.list_bar[1].value>=96f) {
            setOn(1);
        } else {
            setOff(1);
        }
        if (ds.list_bar[2].value>=96) {
            setOn(2);
        } else {
            setOff(2);
        }
        checkLevelComplete();

        if (levelCompleted) {
            ds.Dance();
        }
    }
    public override void onButtonDown(int btnInd) {
        base.onButtonDown(btnInd);
    }
    public override void onButtonUp(int btnInd) {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
        switch (btnInd) {
            case 0:
                if (ds.list_bar[0].autoMoving) break;
                // A press while bar 0 is above 0 only sends it back to 0.
                if (ds.list_bar[0].value > 0) {
                    ds.list_bar[0].setAutoMoving(0, 2f);
                } else {
                    // Four presses give a target of 100, while a fifth wraps the count to 0.
                    s0_busyPressed++;
                    if (s0_busyPressed>=5) {
                        s0_busyPressed -= 5;
                    }
                    ds.list_bar[0].shakeScale();
                    // Each press restarts the 0.3 second delay, so only the last press of a burst
                    // starts the move; this stops every coroutine on the component.
                    StopAllCoroutines();
                    StartCoroutine(s0_startLater());
                }
                break;
            case 1:
                // Bar 1 is refilled only once it is completely empty.
                if (ds.list_bar[1].value==0f) {
                    ds.list_bar[1].value = 100f;
                    ds.list_bar[1].renderValue();
                }
                break;
            case 2:
                // A press while cycling stops the cycle and sends the bar to 0, and a press at
                // rest at 0 starts cycling.
                if (ds.list_bar[2].cycling) {
                    ds.list_bar[2].stopCycling();
                    ds.list_bar[2].setAutoMoving(0, 1f);
                } else {
                    if (ds.list_bar[2].value == 0) {
                        ds.list_bar[2].startCycling();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// After the delay, bar 0 moves to count times 25 and the count resets for the next burst.
    /// </summary>
    IEnumerator s0_startLater() {
        yield return new WaitForSeconds(0.3f);
        ds.list_bar[0].setAutoMoving(s0_busyPressed*25, 2f);
        s0_busyPressed = 0;
    }
}
