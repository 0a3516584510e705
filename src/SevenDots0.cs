/*
 * Seven boolean dots on SevenDotsScript start from initValues and must be brought to answerValues.
 * Buttons 0 and 2 call move(true) and move(false), and button 1 flips dot 3, the middle of the
 * seven. Each press stores all seven values in the action before PushAction, and UnexecuteAction
 * writes them back to both the values and each dot's display.
 */
using UnityEngine;

public class SevenDots0 : LevelBase
{
    SevenDotsScript svnDots;

    bool[] initValues;
    bool[] answerValues;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        // Dots 1, 3 and 5 start on; the answer has dots 2 and 4 on.
        initValues = new bool[]
        {
            false,
            true,
            false,
            true,
            false,
            true,
            false

        };
        answerValues = new bool[]
        {
            false,
            false,
            true,
            false,
            true,
            false,
            false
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
        // Iterates over svnDots.values, so answerValues must be at least that long (7 here).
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
            case 1 : svnDots.flipValue(3); break;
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
            svnDots.values[idx] = act.bools[idx];
            svnDots.dots[idx].SetValue( act.bools[idx] );
        }
    }
   
   
  
}
