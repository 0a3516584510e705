/*
 * Seven boolean dots start from initValues and must match answerValues. Buttons 0 and 2 call
 * move(true) and move(false), and button 1 calls reverse. Every press snapshots the seven values
 * into the action before PushAction, and UnexecuteAction restores each value and the matching dot
 * display. Once every value matches, the level is set complete and the dots dance.
 */
using UnityEngine;

public class SevenDots2 : LevelBase
{
    SevenDotsScript svnDots;

    bool[] initValues;
    bool[] answerValues;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        initValues = new bool[]
        {
            false,
            false,
            true,
            true,
            true,
            false,
            false

        };
        // The start has dots 2, 3 and 4 on; the answer has dots 0, 2, 5 and 6 on.
        answerValues = new bool[]
        {
            true,
            false,
            true,
            false,
            false,
            true,
            true
        };

        svnDots = dynamicContent.GetComponent<SevenDotsScript>();
        svnDots.initDots(initValues,answerValues);
    }

    public override void onButtonUp(int btnInd)
    {
        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        for (int idx = 0; idx < 7; idx++)
        {
            act.bools.Add(svnDots.values[idx]);
        }

        PushAction(act);
    }

    bool checkValues()
    {
        for (int i = 0; i < svnDots.values.Length;i++ )
        {
            if (svnDots.values[i] != answerValues[i])
            {
                return false;
            }
        }

        return true;
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;

        switch (btnInd)
        {
            case 0 : svnDots.move(true); break;
            case 1 : svnDots.reverse(); break;
            case 2 : svnDots.move(false); break;
        }

        if (checkValues())
        {
            SetLevelComplete();

            svnDots.Dance();
        }
    }

    protected override void UnexecuteAction(AtmicAction act)
    {
        for (int idx = 0; idx < 7; idx ++)
        {
            // Both the data array and the dot's display are set, so undo restores what is shown as
            // well as the values.
            svnDots.values[idx] = act.bools[idx];
            svnDots.dots[idx].SetValue( act.bools[idx] );
        }
    }
   
   
}
