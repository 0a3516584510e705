/*
 * Sets up a 5 by 5 RedBlockScript board from a fixed pattern, with the piece starting at (2,2),
 * and turns button presses into moves. Only moves that succeed are recorded. After a recorded
 * move, the level either lights all buttons when hasLeftOne holds or shows a restart hint when
 * canMove reports no move left.
 */
using UnityEngine;

public class RedBlock2 : LevelBase
{
    RedBlockScript ps;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        // 25 entries, matching the size 5 passed to initPattern.
        int[] pat =
        {
            1,0,0,1,0,
            1,0,0,0,0,
            0,0,1,0,1,
            1,0,0,1,0,
            1,0,0,0,1
        };

        ps = dynamicContent.GetComponent<RedBlockScript>();
        ps.initPattern(5,ref pat, new Inctor2(2, 2));

        ps.CreateBGDots();
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        bool moved = false;

        switch (btnInd)
        {
            case 0: moved = ps.move(new Inctor2(-1,0)); break;
            // Button 1 tries (0,-1) first and falls back to (0,1) only if that move fails.
            case 1: moved = ps.move(new Inctor2(0,-1));
                if (!moved)
                    moved = ps.move(new Inctor2(0,1));
                break;
            case 2: moved = ps.move(new Inctor2(1,0)); break;
        }

        if (moved)
        {
            AtmicAction act = new AtmicAction();
            act.btnInd = btnInd;

            PushAction(act);

            ps.autoPosOverallPos(0.5f);

            if (ps.hasLeftOne())
            {
                setOn(0);
                setOn(1);
                setOn(2);
                checkLevelComplete();
            }
            else
            {
                // Reached only after a successful move that didn't meet the goal.
                if (!ps.canMove())
                {
                    showRestartHint();
                }
            }
        }
    }

   
   
   
    
}
