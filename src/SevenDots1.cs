/*
 * Seven boolean dots must be turned from initValues into answerValues by moving them. Button 1
 * toggles modeB, which switches buttons 0 and 2 from move to move_looped, marks button 1 with
 * setSq and calls SetWall(!modeB). Each action saves the seven values and modeB before the change.
 * UnexecuteAction can then restore the dots, the mode, the marker and the wall together.
 */
using UnityEngine;

public class SevenDots1 : LevelBase
{
    SevenDotsScript svnDots;

    bool[] initValues;
    bool[] answerValues;

    bool modeB = false;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        // Reset so every preparation starts in the non-looped mode with SetWall true.
        modeB = false;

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
        answerValues = new bool[]
        {
            true,
            false,
            false,
            true,
            false,
            true,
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

        // The mode is saved with the dots because button 1 changes it without touching the values.
        act.boolSp1 = modeB;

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
            case 0 : 

                if (! modeB)
                {
                    svnDots.move(true);
                }
                else
                {
                    svnDots.move_looped(true);
                }
            break;
            case 1 :
                modeB = ! modeB;
                setSq(1,modeB);
                svnDots.SetWall(! modeB);
                SoundLib.self.playSwitchSound();

            break;
            case 2 : 

                if (! modeB)
                {
                    svnDots.move(false);
                }
                else
                {
                    svnDots.move_looped(false);
                }
                break;
        }

        // Also runs after a mode toggle; the match test reads only the dot values.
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

        modeB = act.boolSp1;

        // The marker and wall are set from the restored mode rather than toggled, so they match
        // modeB after undo.
        setSq(1, modeB);
        svnDots.SetWall(! modeB);        
    }
}
