/*
 * Builds a RotateDotScript board with a start position, three goals and three dots, and fills a
 * background grid of tiny dots. The buttons map to switchCenter(false), rotateCursor(true) and
 * switchCenter(true), each recorded first. Each frame, once allDone is set, all buttons light and
 * completion is checked.
 */
using UnityEngine;

public class RotateDot0 : LevelBase
{
    RotateDotScript ps;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        ps = dynamicContent.GetComponent<RotateDotScript>();
        ps.init();

        ps.setInitPos(0,1);

        ps.addGoal(-2,1);
        ps.addGoal(1,2);
        ps.addGoal(0,-1);

        ps.addDot(0,0);
        ps.addDot(1,0);
        ps.addDot(-1,0);

        // Covers -SIZE..SIZE on both axes inclusive, so it adds (2*SIZE+1) squared tiny dots.
        for (int x = -RotateDotScript.SIZE;x <= RotateDotScript.SIZE;x++)
        {
            for (int y = -RotateDotScript.SIZE;y <= RotateDotScript.SIZE;y++)
            {
                ps.addTinyDot(x,y);
            }
        }

        ps.setCursorIndex(0);
    }

    private void Update()
    {
        if (LevelManager.self.curLevelBase != this)
        {
            return;
        }

        // Stops checkLevelComplete from running again after completion.
        if (levelCompleted)
        {
            return;
        }

        if (ps.allDone)
        {
            setOn(0);
            setOn(1);
            setOn(2);
            checkLevelComplete();
        }
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        PushAction(act);

        if (btnInd == 0)
        {
            ps.switchCenter(false);
        }

        if (btnInd == 1)
        {
            ps.rotateCursor(true);
        }

        if (btnInd == 2)
        {
            ps.switchCenter(true);            
        }
    }
}
