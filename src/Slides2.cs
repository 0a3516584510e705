/*
 * Builds a SlideScript puzzle with seven positions and three signs at -1, 0 and 1, and seeds the
 * left and right boolean rows. Every button press becomes an AtmicAction on the undo stack.
 * ExecuteAction first copies both rows into the action, then rolls or swaps, and completes the
 * level when isAllRight holds. UnexecuteAction writes the copies back.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class Slides2 : LevelBase
{
    SlideScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<SlideScript>();
        ss.Init(7);
        ss.AddSign(-1);
        ss.AddSign(0);
        ss.AddSign(1);
        ss.UpdateAllPos();

        ss.SetValue(false, 1, true);
        ss.SetValue(false, 2, true);
        ss.SetValue(false, 4, true);
        ss.SetValue(true, 2, true);
        ss.SetValue(true, 3, true);
        ss.SetValue(true, 5, true);
        ss.SetValue(true, 4, true);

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

        // These copies are made before the move, so undo returns to the rows as they were before
        // this press.
        act.bools.AddRange(ss.values_L);
        act.boolsB.AddRange(ss.values_R);

        switch (btnInd)
        {

            case 0:
                ss.Roll(true);
                break;

            case 1:
                // The middle button swaps with argument 3 here, and the outer buttons roll in
                // opposite directions.
                ss.Swap(3);
                break;

            case 2:
                ss.Roll(false);
                break;

            default: break;
        }

        if (ss.isAllRight())
            SetLevelComplete();

    }

    /// <summary>
    /// 回退這一步
    /// </summary>
    /// <param name="act"></param>
    protected override void UnexecuteAction(AtmicAction act)
    {
        //将刚才含义的act数据 还原到 script 内
        for (int i = 0; i < act.bools.Count; i++)
        {
            // The values_L copy is restored with the flag true, and the values_R copy below with
            // false.
            ss.SetValue(true, i, act.bools[i]);
        }
        for (int i = 0; i < act.boolsB.Count; i++)
        {
            ss.SetValue(false, i, act.boolsB[i]);
        }
    }
}
