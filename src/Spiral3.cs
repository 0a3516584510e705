/*
 * Builds a SpiralScript level of size 6 with three dots and three goals, and does not set a
 * background or scale. Button presses go through the undo stack. Each move records the dot
 * positions, then moves the dots up, along the spiral or down, and completes the level when Check
 * passes. Undo restores the recorded positions with SetDotPoses.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class Spiral3 : LevelBase
{
    SpiralScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOff(0);
        setOff(1);
        setOff(2);

        ss = dynamicContent.GetComponent<SpiralScript>();
        ss.Init(6);

        ss.AddDot(-1, -1);
        ss.AddDot(0, -1);
        ss.AddDot(1, -1);
        ss.AddGoal(0, 2);
        ss.AddGoal(3, -2);
        ss.AddGoal(-3, -2);
    }
    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;
        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;

        // The snapshot precedes the move, so undo rewinds exactly this press.
        act.inctors.AddRange(ss.dotPoses.ToArray());

        switch (btnInd)
        {
            case 0:
                ss.Move(new Inctor2(0, 1));
                break;

            case 1:
                ss.MoveAlongSp();
                break;

            case 2:
                ss.Move(new Inctor2(0, -1));
                break;

            default: break;
        }

        if (ss.Check())
            SetLevelComplete();

    }
    protected override void UnexecuteAction(AtmicAction act)
    {
        ss.SetDotPoses(act.inctors.ToArray());
    }

}
