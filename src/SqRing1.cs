/*
 * Seeds a SqRingScript ring of size 4 with values 2 and 3 at eight positions, draws it with
 * CreateLines_A, and routes each button press through the undo stack. ExecuteAction records every
 * value, then swaps two mirrored pairs or rolls the ring and calls check. Completion is not tested
 * there: Update polls levelDone every frame instead. Undo writes the recorded values back index by
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SqRing1 : LevelBase
{
     SqRingScript ss;

    public Sprite theSp;

    public override void prepareLevel()
    {
        

        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<SqRingScript>();
        ss.Init(4);

        ss.SetValue(1, 2);
        ss.SetValue(11, 2);
        ss.SetValue(4, 2);
        ss.SetValue(8, 2);

        ss.SetValue(5, 3);
        ss.SetValue(7, 3);
        ss.SetValue(10, 3);
        ss.SetValue(6, 3);

        ss.UpdateRings();
        ss.CreateLines_A();
    }

    // Update is called once per frame
    public new void Update()
    {
        // Update hides the base Update with new, and once the level is complete the polling stops.
        if (levelCompleted) return;

        if (ss.levelDone)
        {
            SetLevelComplete();
        }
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

        // Values are recorded before the swaps so undo can restore the ring as it was.
        act.ints.AddRange(ss.values);

        switch (btnInd)
        {
            case 0:
                // Pairs 1 and 8, and 2 and 7, each sum to 9, and button 2's pairs 4 and 11, and 5
                // and 10, each sum to 15.
                ss.Swap(1, 8);
                ss.Swap(2, 7);
                ss.check();
                break;

            case 1:
                ss.Roll();
                ss.check();
                break;

            case 2:
                ss.Swap(4, 11);
                ss.Swap(5, 10);
                ss.check();
                break;

            default: break;
        }

    }

    /// <summary>
    /// 回退這一步
    /// </summary>
    /// <param name="act"></param>
    protected override void UnexecuteAction(AtmicAction act)
    {
        //将刚才含义的act数据 还原到 script 内
        for (int i = 0; i < act.ints.Count; i++)
        {
            // Each recorded value is written back to its index.
            ss.SetValue(i, act.ints[i]);
        }
    }
}
