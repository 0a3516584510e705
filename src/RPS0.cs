/*
 * Runs a three-button answer round on RPSScript. Each accepted press is recorded, mapped through
 * binding to an answer index and passed to playerAnswer. The result feeds a streak counter, and
 * five correct answers in a row light all buttons, check completion and stop the script.
 */
using System.Collections.Generic;
using UnityEngine;

public class RPS0 : LevelBase
{
    public bool randomPlayerButtonBinding = false;
    public bool useSixIcons = false;

    RPSScript rs;

    int winStreak = 0;

    /// <summary>
    /// Maps a button index to the answer index sent to playerAnswer. It is the identity {0,1,2}
    /// unless shuffled.
    /// </summary>
    int[] binding;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        rs = dynamicContent.GetComponent<RPSScript>();
        rs.initSystem();

        binding = new int[] { 0,1,2};

        // Draws without replacement, so the result is always a permutation: from {0,1,2}, picking
        // idx 1, then 0, then 0 gives binding {1,0,2}.
        if (randomPlayerButtonBinding)
        {
            List<int> lst = new List<int>();
            lst.AddRange(binding);

            for (int i = 0; i < 3; i++)
            {
                int idx = Random.Range(0, lst.Count);

                binding[i] = lst[idx];
                lst.RemoveAt(idx);
            }

            print(binding);
        }

        if (useSixIcons)
        {
            rs.iconNum = 6;
        }

        winStreak = 0;
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        // Presses made while the script isn't ready are ignored and are not recorded as actions.
        if (! rs.readyForAnswer)
        {
            return;
        }

        AtmicAction act = new AtmicAction();
        act.btnInd  = btnInd;

        PushAction(act);

        if (rs.playerAnswer(binding[btnInd]))
        {
            winStreak++;

            if (winStreak >= 5)
            {
                setOn(0);
                setOn(1);
                setOn(2);
                checkLevelComplete();

                rs.stopAll();
            }
        }
        else
        {
            // Any wrong answer restarts the streak from zero.
            winStreak = 0;
        }
    }
   
   
    
}
