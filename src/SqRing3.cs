/*
 * Seeds a SqRingScript ring of size 5 with the same fifteen values as the previous layout, draws
 * it with CreateLines_C, and routes button presses through the undo stack. Each move records all
 * values, then either swaps two mirrored pairs on one side or rolls the ring, and calls check.
 * Update polls levelDone, turns everything on and calls checkLevelComplete. Undo writes the
 * recorded values back.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SqRing3 : LevelBase
{
    SqRingScript ss;

    public Sprite theSp;

    public override void prepareLevel()
    {


        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<SqRingScript>();
        ss.Init(5);

        ss.SetValue(0, 1);
        ss.SetValue(1, 1);
        ss.SetValue(4, 1);
        ss.SetValue(6, 1);
        ss.SetValue(11, 1);


        ss.SetValue(2, 2);
        ss.SetValue(5, 2);
        ss.SetValue(9, 2);
        ss.SetValue(14, 2);
        ss.SetValue(15, 2);

        ss.SetValue(3, 3);
        ss.SetValue(7, 3);
        ss.SetValue(10, 3);
        ss.SetValue(12, 3);
        ss.SetValue(13, 3);

        ss.UpdateRings();
        ss.CreateLines_C();

    }

    // Update is called once per frame
    public new void Update()
    {
        if (levelCompleted) return;

        // These calls repeat every frame while levelDone is set and levelCompleted is still false.
        if (ss.levelDone)
        {
            setOnAll();
            checkLevelComplete();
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

        act.ints.AddRange(ss.values);

        switch (btnInd)
        {
            case 0:
                // Only 1 with 11 and 3 with 9 trade places here, so positions 2 and 10 stay put.
                // Button 2 likewise leaves 6 and 14 alone.
                ss.Swap(1, 11);
                ss.Swap(3, 9);
                ss.check();
                break;

            case 1:
                ss.Roll();
                ss.check();
                break;

            case 2:
                ss.Swap(5, 15);
                ss.Swap(7, 13);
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
            // Each recorded value returns to its index.
            ss.SetValue(i, act.ints[i]);
        }
    }
}
