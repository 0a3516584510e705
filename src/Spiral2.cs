/*
 * Builds a SpiralScript level of size 4 at 1.2 scale, with two dots and two goals on the vertical
 * axis. Button presses go through the undo stack. Each move records the dot positions, then moves
 * the dots up, along the spiral or down, and completes the level when Check passes. Undo hands the
 * recorded positions to SetDotPoses.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class Spiral2 : LevelBase
{
    SpiralScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOff(0);
        setOff(1);
        setOff(2);

        ss = dynamicContent.GetComponent<SpiralScript>();
        ss.Init(4);
        ss.SetBg(1);
        // A duration of 0 makes this scale change take effect without animation.
        ss.transform.DOScale(1.2f, 0);

        ss.AddDot(-1, 0);
        ss.AddDot(1, 0);
        ss.AddGoal(0, 2);
        ss.AddGoal(0, -2);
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

        // Recorded before the switch, so the stored positions are the ones from before this move.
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
