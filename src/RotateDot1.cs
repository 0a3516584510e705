/*
 * Sets up a RotateDotScript puzzle starting at the origin with three goals, three dots and two
 * pointers over a full grid of tiny dots. Buttons 0 and 2 call switchCenter with false and true,
 * and button 1 rotates the cursor. Each frame while this level is current and unfinished, a set
 * allDone lights all buttons and checks completion.
 */
using UnityEngine;

public class RotateDot1 : LevelBase
{
    RotateDotScript ps;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        ps = dynamicContent.GetComponent<RotateDotScript>();
        ps.init();

        ps.setInitPos(0,0);

        ps.addGoal(-3,-1);
        ps.addGoal(3,2);
        ps.addGoal(0,1);

        ps.addDot(0,0);
        ps.addDot(1,0);
        ps.addDot(-1,0);

        // Loop bounds are inclusive: if SIZE were 3, this would add 7 by 7 = 49 tiny dots.
        for (int x = -RotateDotScript.SIZE;x <= RotateDotScript.SIZE;x++)
        {
            for (int y = -RotateDotScript.SIZE;y <= RotateDotScript.SIZE;y++)
            {
                ps.addTinyDot(x,y);
            }
        }

        ps.addPointer(0,3,2);
        ps.addPointer(0,-2,1);

        ps.setCursorIndex(0);
    }

    private void Update()
    {
        if (LevelManager.self.curLevelBase != this)
        {
            return;
        }

        // Stops further checks after levelCompleted is set.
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
